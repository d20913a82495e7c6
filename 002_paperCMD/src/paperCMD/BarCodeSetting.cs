/*
 * Holds one barcode rule: the GdPicture 1D reader type (default none), a page-deletion flag and a
 * search rectangle.
 */
using GdPicture14;
using System.Drawing;
using System.Xml.Serialization;

namespace paperCMD
{
    public class BarCodeSetting
    {

        public Barcode1DReaderType Type = Barcode1DReaderType.Barcode1DReaderNone;

        public bool DeletePageWithCode;

        public RectangleF Region = new RectangleF(0, 0, 11, 11);
    }
}
