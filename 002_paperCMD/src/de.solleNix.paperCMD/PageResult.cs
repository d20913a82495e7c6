namespace de.solleNix.paperCMD
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// What the paper commands of one page say: per marker type the stroke found, the barcodes read and the OCR text.
    /// </summary>
    public class PageResult
    {
        /// <summary>The stroke found per marker type (PaperCOMMAND.DetectMarker)</summary>
        public Dictionary<byte, MarkerStroke> Markers = new Dictionary<byte, MarkerStroke>();

        /// <summary>The barcodes read: the area whose barcode setting read each, and its value (PaperCOMMAND.ReadBarcodes)</summary>
        public List<KeyValuePair<int, string>> Barcodes = new List<KeyValuePair<int, string>>();

        /// <summary>The OCR text of the page</summary>
        public string OcrText = "";

        public void Clear()
        {
            Markers.Clear();
            Barcodes.Clear();
            OcrText = "";
        }

        /// <summary>The measured colour of a marker type's stroke, 0 where none was found</summary>
        public int GetR(byte markerType)
        {
            return Markers.ContainsKey(markerType) ? Markers[markerType].R : 0;
        }

        public int GetG(byte markerType)
        {
            return Markers.ContainsKey(markerType) ? Markers[markerType].G : 0;
        }

        public int GetB(byte markerType)
        {
            return Markers.ContainsKey(markerType) ? Markers[markerType].B : 0;
        }

        public string Text()
        {
            return OcrText;
        }

        /// <summary>The page's reference where nothing is validated: the values of its barcodes</summary>
        public override string ToString()
        {
            return string.Join(" ", Barcodes.Select(barcode => barcode.Value));
        }
    }

    /// <summary>A marker stroke: the area it lies in, its mean colour and the measures of its smallest rectangle</summary>
    public class MarkerStroke
    {
        public int Area;
        public byte R;
        public byte G;
        public byte B;
        public float Length;
        public float Thickness;
        public float Angle;
    }
}
