/*
 * Declares the OCR settings contract and the enums its values take. IOCRSetting exposes some
 * values as properties and others as Get/Set method pairs. For the text replacements, the mode and
 * the language it declares both forms, so an implementer supplies each. None of the enums gives
 * its members explicit numbers.
 */
namespace de.solleNix.paperCMD
{
    /// <summary>
    /// The OCR values that a batch hands to the engine and that FormOcrSetting edits (OcrSetting implements it).
    /// </summary>
    public interface IOCRSetting
    {
        float MinOcrCharConfidence { get; set; }
        OCRTextReplacements OcrTextReplacements { get; set; }
        char IlligalPathCharsReplacement { get; set; }
        bool DeskewEnabled { get; set; }
        bool DespeckleEnabled { get; set; }
        bool DetectOrientation { get; set; }
        float OrientationDetectionAccuracy { get; set; }
        string WhiteList { get; set; }
        string BlackList { get; set; }
        OCRLanguage OcrLanguage { get; set; }
        OCRMode OcrMode { get; set; }
        string GetAxis();
        void SetAxis(string axis);
        string GetRegionSearch();
        void SetRegionSearch(string regionSearch);
        bool GetRecCodeScrambled();
        void SetRecCodeScrambled(bool recCodeScrambled);
        bool GetIgnoreLowerCase();
        void SetIgnoreLowerCase(bool ignoreLowerCase);
        bool GetCharSizeSmallerCaseIgnored();
        void SetCharSizeSmallerCaseIgnored(bool ignored);
        float GetMinimalOcrHeight();
        void SetMinimalOcrHeight(float height);
        OCRTextReplacements GetOCRTextReplacements();
        void SetOCRTextReplacements(OCRTextReplacements replacements);
        char GetSplitChar();
        void SetSplitChar(char splitChar);
        OCRMode GetOcrMode();
        void SetOcrMode(OCRMode mode);
        OCRLanguage GetOcrLanguage();
        void SetOcrLanguage(OCRLanguage language);
    }

    /// <summary>How far characters that a file name cannot hold are replaced in OCR text</summary>
    public enum OCRTextReplacements
    {
        /// <summary>
        /// As the first member NotSet is 0, so a field of this type that was never assigned reads
        /// as NotSet.
        /// </summary>
        NotSet,
        Default,
        Normal,
        Maximal,
        All
    }

    /// <summary>The OCR modes FormOcrSetting offers</summary>
    public enum OCRMode
    {
        /// <summary>
        /// Accurate is 0 and so is the value of an OCRMode field that was never assigned.
        /// </summary>
        Accurate,
        Fast
    }

    /// <summary>The languages of the OCR data files (tesseract's three-letter file names, see OCRLanguageToStringConverter)</summary>
    public enum OCRLanguage
    {
        /// <summary>
        /// None is 0, the value of an OCRLanguage field that was never assigned.
        /// </summary>
        None,
        /// <summary>
        /// Members take implicit values by position, so inserting or moving a name renumbers every
        /// member after it, and any language stored as a number would then map to a different one.
        /// </summary>
        Afrikaans, Albanian, Amharic, Arabic, Armenian, Assamese, AzerbaijaniLatin, Basque, Belarusian, Bengali, Bosnian,
        Breton, Bulgarian, Burmese, Catalan, CentralKhmer, Cherokee, Croatian, Czech, Danish, Dit, Dutch, Dzongkha,
        English, EnglishMiddle, Equ, Filipino, Finnish, French, FrenchMiddle, Galician, Georgian, German, Gujarati,
        Haitian, Hebrew, Hindi, Hungarian, Icelandic, Indonesian, Inuktitut, Irish, Japanese, Javanese, Kannada, Kazakh,
        Kirghiz, Korean, KurdishKurmanji, Lao, Latin, Latvian, Lithuanian, Luxembourgish, Macedonian, Malagasy, Malay,
        Malayalam, Maltese, Maori, Marathi, MariHistorical, ModernGreek, Mongolian, Nepali, Norwegian, Occitan, Oriya,
        Osd, Pashto, Pdf, Persian, Polish, Portuguese, Punjabi, Quechua, Romanian, Russian, ScotGaelic, Serbian, Sindhi,
        Sinhala, Slovakian, Slovenian, Spanish, Sudanese, Swahili, Swedish, Syriac, Tajik, Tamil, Tatar, Telugu, Thai,
        Tibetan, Tonga, Turkish, Turkmen, Ukrainian, Urdu, Uyghur, Vietnamese, Welsh
    }
}
