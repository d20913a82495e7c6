/*
 * Supplies the two OCR modes a settings form can choose from, Accurate and Fast, each paired with
 * its display text from the resources.
 */
using System.Collections.Generic;
using de.solleNix.paperCMD;
using paperCMD.Properties;

namespace paperCMD
{
    public class OcrModeType
	{
		public string Display { get; set; }
		public OCRMode Value { get; set; }

		/// <summary>The OCR modes FormOcrSetting offers</summary>
		public static List<OcrModeType> GetList()
		{
			return new List<OcrModeType>
			{
				new OcrModeType { Display = Resources.GetString147(), Value = OCRMode.Accurate },
				new OcrModeType { Display = Resources.GetString148(), Value = OCRMode.Fast }
			};
		}
	}
}
