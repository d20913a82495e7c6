using de.solleNix.paperCMD;

namespace paperCMD
{
    public class OcrModeType
	{
		public string Display { get; set; }
		public OCRMode Value { get; set; }
	}
}
