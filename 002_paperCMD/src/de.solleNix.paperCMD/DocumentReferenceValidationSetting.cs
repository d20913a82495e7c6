namespace de.solleNix.paperCMD
{
    /// <summary>How the document reference is looked for in the OCR text</summary>
    public enum OCRValidator
    {
        /// <summary>The text holds a keyword</summary>
        Keyword,
        /// <summary>The text matches a regular expression</summary>
        Regex
    }

    /// <summary>What happens when the document reference is not found</summary>
    public enum OCRValidationAction
    {
        Alert,
        Automatic,
        CompareValue
    }

    /// <summary>The document reference validation of an area (FormDocumentReferenceValidationSetup edits it)</summary>
    public interface IDocumentReferenceValidationSetting
    {
        /// <summary>The filing of documents whose reference is not found</summary>
        string FilingName { get; set; }
        OCRValidator OCRValidationType { get; set; }
        OCRValidationAction ValidationActionFor { get; set; }
        /// <summary>The keyword or the regular expression</summary>
        string CustomValidator { get; set; }
    }

    public class DocumentReferenceValidationSetting : IDocumentReferenceValidationSetting
    {
        public string FilingName { get; set; } = "";
        public OCRValidator OCRValidationType { get; set; }
        public OCRValidationAction ValidationActionFor { get; set; }
        public string CustomValidator { get; set; } = "";

        public DocumentReferenceValidationSetting()
        {
        }

        /// <summary>
        /// The copy constructor
        /// </summary>
        public DocumentReferenceValidationSetting(IDocumentReferenceValidationSetting setting)
        {
            FilingName = setting.FilingName;
            OCRValidationType = setting.OCRValidationType;
            ValidationActionFor = setting.ValidationActionFor;
            CustomValidator = setting.CustomValidator;
        }
    }
}
