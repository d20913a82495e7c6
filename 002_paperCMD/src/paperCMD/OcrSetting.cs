/*
 * Holds one set of OCR options as an IOCRSetting. The parameterless constructor fills in defaults.
 * The copy constructor first runs it, then overwrites every property from another IOCRSetting. The
 * Get and Set method pairs just read and write the matching properties. Only GetOcrLanguage adds
 * logic: it resolves an unset language to the default one at read time.
 */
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
        public string Axis { get; set; }
        public string RegionSearch { get; set; }
        public bool RecCodeScrambled { get; set; }
        public bool IgnoreLowerCase { get; set; }
        public bool CharSizeSmallerCaseIgnored { get; set; }
        public float MinimalOcrHeight { get; set; }

        /// <summary>
        /// Options not set here keep their type's default. DetectOrientation, RecCodeScrambled,
        /// IgnoreLowerCase and CharSizeSmallerCaseIgnored start false, and OcrMode starts as the
        /// enum's zero value.
        /// </summary>
        public OcrSetting()
        {
            MinOcrCharConfidence = 20;
            OcrTextReplacements = OCRTextReplacements.Default;
            IlligalPathCharsReplacement = '_';
            DeskewEnabled = true;
            DespeckleEnabled = true;
            // 14 lies within the 1 to 45 range that OcrOrientationDetectionAccuracy offers.
            OrientationDetectionAccuracy = 14;
            WhiteList = string.Empty;
            BlackList = string.Empty;
            // None means no language has been chosen, and GetOcrLanguage then substitutes the
            // default.
            OcrLanguage = OCRLanguage.None;
            Axis = string.Empty;
            RegionSearch = string.Empty;
            MinimalOcrHeight = 8;
        }

        /// <summary>
        /// The copy constructor
        /// </summary>
        public OcrSetting(IOCRSetting setting)
            : this()
        {
            // Every property the default constructor sets is overwritten below, so those defaults
            // only serve as a base. A null setting throws a NullReferenceException on this first
            // read.
            DeskewEnabled = setting.DeskewEnabled;
            MinOcrCharConfidence = setting.MinOcrCharConfidence;
            OcrTextReplacements = setting.OcrTextReplacements;
            IlligalPathCharsReplacement = setting.IlligalPathCharsReplacement;
            DespeckleEnabled = setting.DespeckleEnabled;
            DetectOrientation = setting.DetectOrientation;
            OrientationDetectionAccuracy = setting.OrientationDetectionAccuracy;
            WhiteList = setting.WhiteList;
            BlackList = setting.BlackList;
            // The raw language is copied, so a source holding None stays None and the default is
            // still resolved later by GetOcrLanguage.
            OcrLanguage = setting.OcrLanguage;
            OcrMode = setting.OcrMode;
            Axis = setting.GetAxis();
            RegionSearch = setting.GetRegionSearch();
            RecCodeScrambled = setting.GetRecCodeScrambled();
            IgnoreLowerCase = setting.GetIgnoreLowerCase();
            CharSizeSmallerCaseIgnored = setting.GetCharSizeSmallerCaseIgnored();
            MinimalOcrHeight = setting.GetMinimalOcrHeight();
        }

        public string GetAxis() { return Axis; }
        public void SetAxis(string axis) { Axis = axis; }
        public string GetRegionSearch() { return RegionSearch; }
        public void SetRegionSearch(string regionSearch) { RegionSearch = regionSearch; }
        public bool GetRecCodeScrambled() { return RecCodeScrambled; }
        public void SetRecCodeScrambled(bool recCodeScrambled) { RecCodeScrambled = recCodeScrambled; }
        public bool GetIgnoreLowerCase() { return IgnoreLowerCase; }
        public void SetIgnoreLowerCase(bool ignoreLowerCase) { IgnoreLowerCase = ignoreLowerCase; }
        public bool GetCharSizeSmallerCaseIgnored() { return CharSizeSmallerCaseIgnored; }
        public void SetCharSizeSmallerCaseIgnored(bool ignored) { CharSizeSmallerCaseIgnored = ignored; }
        public float GetMinimalOcrHeight() { return MinimalOcrHeight; }
        public void SetMinimalOcrHeight(float height) { MinimalOcrHeight = height; }
        public OCRTextReplacements GetOCRTextReplacements() { return OcrTextReplacements; }
        public void SetOCRTextReplacements(OCRTextReplacements replacements) { OcrTextReplacements = replacements; }
        /// <summary>
        /// The split char and IlligalPathCharsReplacement are one value under two names.
        /// SetSplitChar('-') changes what the property returns, and the default for both is '_'.
        /// </summary>
        public char GetSplitChar() { return IlligalPathCharsReplacement; }
        public void SetSplitChar(char splitChar) { IlligalPathCharsReplacement = splitChar; }
        public OCRMode GetOcrMode() { return OcrMode; }
        public void SetOcrMode(OCRMode mode) { OcrMode = mode; }
        public void SetOcrLanguage(OCRLanguage language) { OcrLanguage = language; }

        /// <summary>
        /// The language the OCR runs with: the one set, else the default language
        /// </summary>
        public OCRLanguage GetOcrLanguage()
        {
            // The default comes from a resource string passed through the code table. If that
            // string is not a known code, the result is None as well. For example, with
            // OcrLanguage None and a resource holding "deu", German is returned.
            return OcrLanguage != OCRLanguage.None ? OcrLanguage : OCRLanguageToStringConverter.Convert(Resources.GetString143());
        }
    }
}
