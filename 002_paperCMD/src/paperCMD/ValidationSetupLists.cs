using System.Collections.Generic;
using de.solleNix.paperCMD;

namespace paperCMD
{
    /// <summary>
    /// An entry of a combo box: the text it shows and the value it stands for.
    /// </summary>
    public class ComboboxDisplayValueAsString
    {
        public ComboboxDisplayValueAsString(string value, string display)
        {
            this.Value = value;
            this.Display = display;
        }

        public string Display { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// The filings a validation can name, with an empty entry for none.
    /// </summary>
    public static class ComboboxFilling
    {
        /// <summary>
        /// Each call builds a new list, so every combo box gets its own entries. The filings follow
        /// in the order of AppStartup.Config.Filings.
        /// </summary>
        public static List<ComboboxDisplayValueAsString> BuildList()
        {
            // The empty first entry, with an empty value, lets a validation name no filing.
            List<ComboboxDisplayValueAsString> list = new List<ComboboxDisplayValueAsString> { new ComboboxDisplayValueAsString(string.Empty, string.Empty) };
            foreach (Filing filing in AppStartup.Config.Filings)
            {
                // The value is the filing name itself, so two filings with the same name give two
                // entries that cannot be told apart.
                list.Add(new ComboboxDisplayValueAsString(filing.FilingName, filing.FilingName));
            }
            return list;
        }
    }

    /// <summary>
    /// What happens when the reference is not found: ask or decide automatically.
    /// </summary>
    public static class OcrValidationActionList
    {
        public static List<OcrValidationActionType> BuildList()
        {
            return new List<OcrValidationActionType> { new OcrValidationActionType(OCRValidationAction.Alert), new OcrValidationActionType(OCRValidationAction.Automatic) };
        }
    }

    /// <summary>
    /// How the reference is found: a keyword or a regular expression.
    /// </summary>
    public static class OcrValidatorList
    {
        public static List<OcrValidationType> BuildList()
        {
            return new List<OcrValidationType> { new OcrValidationType(OCRValidator.Keyword), new OcrValidationType(OCRValidator.Regex) };
        }
    }
}
