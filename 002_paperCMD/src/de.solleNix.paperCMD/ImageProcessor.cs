/*
 * Passes each image and barcode call straight to the one GdPictureImaging given to the
 * constructor, returning its IDs and statuses unchanged. The barcode methods take no image handle,
 * so the reader's results live in that object between calls. A scan, then reading the count and
 * the values, then a clear, must run in that order, with no other scan in between.
 */
namespace de.solleNix.paperCMD
{
    using System.Drawing;
    using GdPicture14;

    /// <summary>
    /// The image operations of the marker engine and of RGBfromHCLAccelerator, done by a GdPictureImaging.
    /// </summary>
    public class ImageProcessor : IImageProcessor
    {
        private readonly GdPictureImaging m_Imaging;

        public ImageProcessor(GdPictureImaging imaging)
        {
            m_Imaging = imaging;
        }

        public int CreatePictureImageFromFile(string FileName)
        {
            return m_Imaging.CreateGdPictureImageFromFile(FileName);
        }

        public int CreateNewPictureImage(int Width, int Height, short BitDepth, Color BackColor)
        {
            // DetectMarker divides the bit depth by 8 to get bytes per pixel and skips images
            // under 24 bits.
            return m_Imaging.CreateNewGdPictureImage(Width, Height, BitDepth, BackColor);
        }

        public int GetWidth(int ImageID)
        {
            return m_Imaging.GetWidth(ImageID);
        }

        public int GetHeight(int ImageID)
        {
            return m_Imaging.GetHeight(ImageID);
        }

        public int GetBitDepth(int ImageID)
        {
            return m_Imaging.GetBitDepth(ImageID);
        }

        public GdPictureStatus GetPixelArrayByte(int ImageID, ref byte[] Pixels, int Left, int Top, int Width, int Height)
        {
            return m_Imaging.GetPixelArrayByte(ImageID, ref Pixels, Left, Top, Width, Height);
        }

        public GdPictureStatus SetPixelArrayByte(int ImageID, byte[] Pixels, int Left, int Top, int Width, int Height)
        {
            return m_Imaging.SetPixelArrayByte(ImageID, Pixels, Left, Top, Width, Height);
        }

        /// <summary>Saves losslessly (LZW), so that a colour table comes back bit for bit.</summary>
        public GdPictureStatus SaveAsTIFF(int ImageID, string FileName)
        {
            return m_Imaging.SaveAsTIFF(ImageID, FileName, TiffCompression.TiffCompressionLZW);
        }

        public void ReleaseImage(int ImageID)
        {
            m_Imaging.ReleaseGdPictureImage(ImageID);
        }

        /// <summary>
        /// Area is in pixels; ReadBarcodes first turns its region's fractions of the page width and
        /// height into pixels.
        /// </summary>
        public GdPictureStatus Barcode1DReaderDoScan(int ImageID, Barcode1DReaderType Types, Rectangle Area)
        {
            return m_Imaging.Barcode1DReaderDoScan(ImageID, Types, Area);
        }

        public int Barcode1DReaderGetBarcodeCount()
        {
            return m_Imaging.Barcode1DReaderGetBarcodeCount();
        }

        /// <summary>
        /// ReadBarcodes asks for indices 1 through the count.
        /// </summary>
        public string Barcode1DReaderGetBarcodeValue(int Index)
        {
            return m_Imaging.Barcode1DReaderGetBarcodeValue(Index);
        }

        /// <summary>
        /// ReadBarcodes calls this after every scan, even a failed one, so the next scan's count
        /// starts from nothing.
        /// </summary>
        public void Barcode1DReaderClear()
        {
            m_Imaging.Barcode1DReaderClear();
        }
    }
}
