/*
 * Pairs an OCR validator value with its display text for a selection list.
 */
using de.solleNix.paperCMD;
using paperCMD.Properties;

namespace paperCMD
{
    /// <summary>
    /// For the combobox with the validation-types in Batch-settings.
    /// </summary>
    public class OcrValidationType
    {
        public OcrValidationType(OCRValidator validator)
        {
            // Only Keyword and Regex get display text; any other value leaves Display null.
            switch (validator)
            {
                case OCRValidator.Keyword:
                    this.Display = Resources.GetString151();
                    break;
                case OCRValidator.Regex:
                    this.Display = Resources.GetString152();
                    break;
            }
            // Value is set for every validator, even one without display text.
            this.Value = validator;
        }

        public string Display { get; set; }
        public OCRValidator Value { get; set; }
    }
}
