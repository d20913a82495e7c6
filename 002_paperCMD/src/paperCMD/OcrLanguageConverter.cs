/*
 * Finds the OCR languages that can be offered by listing the *.traineddata files in a tessdata
 * folder. Each file name is turned into an OCRLanguage through a fixed code table. TessdataFolder
 * picks the folder, and GetList scans it and builds one display entry per file through the
 * constructor. OCRLanguageToStringConverter holds the table and uses it in both directions: file
 * name to enum, and enum to file name. Files whose names are not in the table map to
 * OCRLanguage.None and are dropped from the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using de.solleNix.paperCMD;

namespace paperCMD
{
    /// <summary>
    /// Pairs an OCRLanguage with that enum member's name, which serves as its display text. An
    /// instance is built from a data file name, not from an enum value.
    /// </summary>
    public class OcrLanguageDisplayValue
    {
        public string Display { get; set; }
        public OCRLanguage Value { get; set; }

        /// <summary>
        /// A name outside the converter's table gives Value None and Display "None". For example,
        /// "deu" gives Value German and Display "German".
        /// </summary>
        public OcrLanguageDisplayValue(string fileNameWithoutExtension)
        {
            Value = OCRLanguageToStringConverter.Convert(fileNameWithoutExtension);
            Display = Enum.GetName(typeof(OCRLanguage), Value);
        }

        /// <summary>
        /// The languages of the installed tesseract data files
        /// </summary>
        public static List<OcrLanguageDisplayValue> GetList()
        {
            // A missing folder gives an empty list rather than an exception. The chosen folder may
            // not exist when none of the fallbacks in TessdataFolder matched.
            string folder = TessdataFolder();
            return (Directory.Exists(folder) ? Directory.GetFiles(folder, "*.traineddata") : new string[0])
                .Select(file => new OcrLanguageDisplayValue(Path.GetFileNameWithoutExtension(file)))
                .Where(language => language.Value != OCRLanguage.None).OrderBy(language => language.Display).ToList();
        }

        /// <summary>
        /// The tessdata folder beside the program, else the one of the installed tesseract (TESSDATA_PREFIX or its package's folder)
        /// </summary>
        public static string TessdataFolder()
        {
            // The folder name comes from the string lookup. It is reused below as the subfolder
            // searched under each version directory.
            string name = StringResolver.LookupString(33810);
            // First choice is that folder beside the program's executable.
            string folder = Path.Combine(Application.StartupPath, name);
            string prefix = Environment.GetEnvironmentVariable("TESSDATA_PREFIX");
            // TESSDATA_PREFIX replaces the first choice only when that folder is missing. The
            // variable's own path is not checked for existence here.
            if (!Directory.Exists(folder) && !string.IsNullOrEmpty(prefix))
                folder = prefix;
            // Last fallback: each subdirectory of /usr/share/tesseract-ocr is tried with the same
            // folder name appended, and the greatest existing path by string comparison wins. With
            // "4.00" and "5" both present, ".../5/..." is chosen, but the comparison is not
            // numeric, so "10" would lose to "9". When no candidate exists, DefaultIfEmpty keeps
            // the previous choice, which may itself not exist.
            if (!Directory.Exists(folder) && Directory.Exists("/usr/share/tesseract-ocr"))
                folder = Directory.GetDirectories("/usr/share/tesseract-ocr").Select(version => Path.Combine(version, name)).Where(Directory.Exists).DefaultIfEmpty(folder).Max();
            return folder;
        }
    }

    /// <summary>
    /// Translates between tesseract data file names (short codes without extension) and OCRLanguage
    /// values using the static tables below.
    /// </summary>
    public static class OCRLanguageToStringConverter
    {
        /// <summary>
        /// This is the table that Convert and ConvertBack read. Keys are compared case-sensitively,
        /// as in any Dictionary built without a comparer. It also holds non-language entries such
        /// as osd and equ, which therefore pass the None filter in GetList.
        /// </summary>
        private static Dictionary<string, OCRLanguage> toEnum = new Dictionary<string, OCRLanguage>()
        {
            {"afr", OCRLanguage.Afrikaans},
            {"sqi", OCRLanguage.Albanian},
            {"amh", OCRLanguage.Amharic},
            {"eng", OCRLanguage.English},
            {"deu", OCRLanguage.German},
            {"ara", OCRLanguage.Arabic},
            {"hye", OCRLanguage.Armenian},
            {"asm", OCRLanguage.Assamese},
            {"aze", OCRLanguage.AzerbaijaniLatin},
            {"eus", OCRLanguage.Basque}, 
            {"bel", OCRLanguage.Belarusian}, 
            {"ben", OCRLanguage.Bengali}, 
            {"bos", OCRLanguage.Bosnian}, 
            {"bre", OCRLanguage.Breton}, 
            {"bul", OCRLanguage.Bulgarian}, 
            {"mya", OCRLanguage.Burmese}, 
            {"cat", OCRLanguage.Catalan}, 
            {"khm", OCRLanguage.CentralKhmer}, 
            {"chr", OCRLanguage.Cherokee}, 
            {"hrv", OCRLanguage.Croatian}, 
            {"ces", OCRLanguage.Czech}, 
            {"cym", OCRLanguage.Welsh}, 
            {"dan", OCRLanguage.Danish}, 
            {"nld", OCRLanguage.Dutch}, 
            {"dzo", OCRLanguage.Dzongkha}, 
            {"enm", OCRLanguage.EnglishMiddle}, 
            {"frm", OCRLanguage.FrenchMiddle}, 
            {"dit", OCRLanguage.Dit},
            {"ell", OCRLanguage.ModernGreek},
            {"osd", OCRLanguage.Osd},
            {"equ", OCRLanguage.Equ},
            {"fil", OCRLanguage.Filipino}, 
            {"fin", OCRLanguage.Finnish}, 
            {"fra", OCRLanguage.French}, 
            {"gla", OCRLanguage.ScotGaelic}, 
            {"glg", OCRLanguage.Galician}, 
            {"kat", OCRLanguage.Georgian}, 
            {"guj", OCRLanguage.Gujarati}, 
            {"hat", OCRLanguage.Haitian}, 
            {"heb", OCRLanguage.Hebrew}, 
            {"hin", OCRLanguage.Hindi},
            {"hun", OCRLanguage.Hungarian}, 
            {"isl", OCRLanguage.Icelandic}, 
            {"ind", OCRLanguage.Indonesian}, 
            {"iku", OCRLanguage.Inuktitut},
            {"gle", OCRLanguage.Irish},
            {"jpn", OCRLanguage.Japanese},
            {"jav", OCRLanguage.Javanese},
            {"kan", OCRLanguage.Kannada},
            {"kaz", OCRLanguage.Kazakh},
            {"kir", OCRLanguage.Kirghiz},
            {"kor", OCRLanguage.Korean},
            {"kmr", OCRLanguage.KurdishKurmanji}, 
            {"lao", OCRLanguage.Lao}, 
            {"lat", OCRLanguage.Latin}, 
            {"lav", OCRLanguage.Latvian}, 
            {"lit", OCRLanguage.Lithuanian}, 
            {"ltz", OCRLanguage.Luxembourgish}, 
            {"mkd", OCRLanguage.Macedonian}, 
            {"mlg", OCRLanguage.Malagasy}, 
            {"msa", OCRLanguage.Malay}, 
            {"mal", OCRLanguage.Malayalam}, 
            {"mlt", OCRLanguage.Maltese}, 
            {"mri", OCRLanguage.Maori}, 
            {"mar", OCRLanguage.Marathi}, 
            {"chm", OCRLanguage.MariHistorical}, 
            {"mon", OCRLanguage.Mongolian}, 
            {"nep", OCRLanguage.Nepali}, 
            {"nor", OCRLanguage.Norwegian}, 
            {"oci", OCRLanguage.Occitan}, 
            {"ori", OCRLanguage.Oriya}, 
            {"pus", OCRLanguage.Pashto}, 
            {"fas", OCRLanguage.Persian}, 
            {"pol", OCRLanguage.Polish}, 
            {"por", OCRLanguage.Portuguese}, 
            {"pan", OCRLanguage.Punjabi}, 
            {"pdf", OCRLanguage.Pdf}, 
            {"que", OCRLanguage.Quechua}, 
            {"ron", OCRLanguage.Romanian}, 
            {"rus", OCRLanguage.Russian}, 
            {"srp", OCRLanguage.Serbian},  
            {"snd", OCRLanguage.Sindhi}, 
            {"sin", OCRLanguage.Sinhala}, 
            {"slk", OCRLanguage.Slovakian}, 
            {"slv", OCRLanguage.Slovenian},
            {"spa", OCRLanguage.Spanish},
            {"sun", OCRLanguage.Sudanese}, 
            {"swa", OCRLanguage.Swahili},
            {"swe", OCRLanguage.Swedish},
            {"syr", OCRLanguage.Syriac},
            {"tgk", OCRLanguage.Tajik},
            {"tam", OCRLanguage.Tamil},
            {"tat", OCRLanguage.Tatar},
            {"tel", OCRLanguage.Telugu}, 
            {"tha", OCRLanguage.Thai}, 
            {"bod", OCRLanguage.Tibetan}, 
            {"ton", OCRLanguage.Tonga}, 
            {"tur", OCRLanguage.Turkish}, 
            {"tuk", OCRLanguage.Turkmen}, 
            {"uig", OCRLanguage.Uyghur}, 
            {"ukr", OCRLanguage.Ukrainian},
            {"urd", OCRLanguage.Urdu}, 
            {"vie", OCRLanguage.Vietnamese}
        };

        /// <summary>
        /// Keyed by many of the same codes, each paired with a string key. Some codes in toEnum,
        /// such as deu, have no entry here.
        /// </summary>
        private static Dictionary<string, string> toString = new Dictionary<string, string>()
        {
            {"afr", "L4623"},
            {"aze", "L4638"},
            {"sqi", "L4615"},
            {"amh", "L4597"},
            {"eng", "L4921"},
            {"ara", "L4880"},
            {"hye", "L4888"},
            {"asm", "L4984"},
            {"eus", "L4947"},
            {"bel", "L4955"},
            {"ben", "L4931"},
            {"bos", "L4937"},
            {"bre", "L4794"},
            {"bul", "L4770"},
            {"mya", "L4780"},
            {"cat", "L4762"},
            {"khm", "L4853"},
            {"chr", "L4862"},
            {"hrv", "L4801"},
            {"ces", "L4656"},
            {"cym", "L4663"},
            {"dan", "L4639"},
            {"nld", "L4626"},
            {"dzo", "L4609"},
            {"enm", "L4618"},
            {"frm", "L4594"},
            {"ell", "L4588"},
           
            {"fil", "L4546"}, 
            {"fin", "L4573"}, 
            {"fra", "L4548"}, 
            {"gla",  "L4570"}, 
            {"glg", "L4547"}, 
            {"kat", "L4570"}, 
            {"guj", "L4593"}, 
            {"hat", "L4733"}, 
            {"heb", "L4719"}, 
            {"hin", "L4742"}, 
            {"hun", "L4716"}, 
            {"isl", "L4729"}, 
            {"ind", "L4695"}, 
            {"iku", "L4705"}, 
            {"gle", "L4683"}, 
            {"jpn",  "L4621"}, 
            {"jav", "L4609"}, 
            {"kan", "L4627"}, 
            {"kaz", "L4612"}, 
            {"kir", "L4618"}, 
            {"kor", "L4651"}, 
            {"kmr", "L4528"}, 
            {"lao", "L4518"}, 
            {"lat", "L4533"}, 
            {"lav", "L4542"}, 
            {"lit", "L4523"}, 
            {"ltz", "L4550"}, 
            {"mkd", "L4532"}, 
            {"mlg", "L4557"}, 
            {"msa", "L4336"}, 
            {"mal", "L4546"}, 
            {"mlt", "L4541"}, 
            {"mri", "L4573"}, 
            {"mar", "L4528"}, 
            {"chm", "L4557"}, 
            {"mon", "L4558"}, 
            {"nep", "L4618"},
            {"nor", "L4605"}, 
            {"oci", "L4589"}, 
            {"ori", "L4556"}, 
            {"pus", "L4558"}, 
            {"fas", "L4534"}, 
            {"pol", "L4551"}, 
            {"por", "L4561"}, 
            {"pan", "L4585"},
            {"pdf", "L4531"},
            {"que", "L4558"},
            {"ron", "L4577"}, 
            {"rus", "L4567"}, 
            {"srp", "L5046"}, 
            {"snd", "L4492"}, 
            {"sin", "L4459"}, 
            {"slk", "L4437"},
            {"slv", "L4468"},
            {"spa", "L4432"},
            {"sun", "L4431"},
            {"swa", "L4336"},
            {"swe", "L4323"},
            {"syr", "L4344"},
            {"tgk", "L4329"},
            {"tam", "L4362"},
            {"tat", "L4375"},
            {"tel", "L4332"},
            {"tha", "L4349"},
            {"bod", "L4361"},
            {"ton", "L4349"}, 
            {"tur", "L4330"},
            {"tuk", "L4331"},
            {"uig", "L4327"},
            {"ukr", "L4312"},
            {"urd", "L4336"},
            {"vie", "L4384"},
            {"dit", "L5113"},
            {"osd", "L4888"},
            {"equ", "L4911"},
        };


        public static OCRLanguage Convert(string languageFileNameWithoutExtension)
        {
            // Null, empty or whitespace names and names missing from the table all give None, so
            // callers only need to test for None.
            if (!string.IsNullOrWhiteSpace(languageFileNameWithoutExtension))
            {
                OCRLanguage value;
                if (toEnum.TryGetValue(languageFileNameWithoutExtension, out value))
                    return value;
            }
            return OCRLanguage.None;
        }

        /// <summary>
        /// The data file name (without extension) of a language
        /// </summary>
        public static string ConvertBack(OCRLanguage language)
        {
            // Scans the pairs for the first one that holds this value. A value with no entry, such
            // as None, matches nothing, so the default pair's null key is returned. For German the
            // result is "deu".
            return toEnum.FirstOrDefault(pair => pair.Value == language).Key;
        }
    }
}
