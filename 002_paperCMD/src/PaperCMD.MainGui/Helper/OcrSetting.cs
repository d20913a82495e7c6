using System.Drawing.Text;
using de.solleNix.paperCMD;
using paperCMD.Properties;

namespace paperCMD
{
    public class OcrSetting : IOCRSetting
    {
        public float MinOcrCharConfidence { get; set; }
        public OCRTextReplacements OcrTextReplacements { get; set; }
        public char IlligalPathCharsReplacement { get; set; }
        public bool DeskewEnabled { get; set; }
        public bool DespeckleEnabled { get; set; }
        public bool DetectOrientation { get; set; }
        public float OrientationDetectionAccuracy { get; set; }
        public string WhiteList { get; set; }
        public string BlackList { get; set; }
        public OCRLanguage OcrLanguage { get; set; }
        public OCRMode OcrMode { get; set; }

        public OcrSetting()
        {
            MinOcrCharConfidence = 20;
            OcrTextReplacements = OCRTextReplacements.Default;
            IlligalPathCharsReplacement = '_';
            DeskewEnabled = true;
            DespeckleEnabled = true;
            OrientationDetectionAccuracy = 14;
            WhiteList = string.Empty;
            BlackList = string.Empty;
            OcrLanguage = OCRLanguage.None;
        }

        /// <summary>
        /// The copy constructor
        /// </summary>
        public OcrSetting(IOCRSetting setting)
            : this()
        {
            DeskewEnabled = setting.DeskewEnabled;
            MinOcrCharConfidence = setting.MinOcrCharConfidence;
            OcrTextReplacements = setting.OcrTextReplacements;
            IlligalPathCharsReplacement = setting.IlligalPathCharsReplacement;
            DespeckleEnabled = setting.DespeckleEnabled;
            DetectOrientation = setting.DetectOrientation;
            OrientationDetectionAccuracy = setting.OrientationDetectionAccuracy;
            WhiteList = setting.WhiteList;
            BlackList = setting.BlackList;
            OcrLanguage = setting.OcrLanguage;
            OcrMode = setting.OcrMode;
        }
    }
}
