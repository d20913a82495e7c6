using System.Text.RegularExpressions;
using de.solleNix.paperCMD;

namespace paperCMD
{
    /// <summary>
    /// Finds the document reference of a page (the base of the validators an area's validation setting chooses)
    /// </summary>
    public abstract class DocumentReferenceValidator : IDocumentReferenceValidator
    {
        public abstract bool Validate(PageResult pageResult);

        public abstract string ExtractValue(PageResult pageResult);

        /// <summary>
        /// A keyword or regular expression validator over the OCR text; without one the page passes as it is.
        /// </summary>
        public static DocumentReferenceValidator Create(IDocumentReferenceValidationSetting setting)
        {
            if (string.IsNullOrEmpty(setting.CustomValidator))
            {
                return new PasstroughDocumentReferenceValidator();
            }
            if (setting.OCRValidationType == OCRValidator.Keyword)
            {
                return new RegexDocumentReferenceValidator(Regex.Escape(setting.CustomValidator));
            }
            return new RegexDocumentReferenceValidator(setting.CustomValidator);
        }
    }
}
