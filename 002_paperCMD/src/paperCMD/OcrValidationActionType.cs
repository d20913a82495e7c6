/*
 * Pairs an OCR validation action with a localized display text, so a combobox can show the text
 * and use the action as its value.
 */
using de.solleNix.paperCMD;
using paperCMD.Properties;

namespace paperCMD
{
    /// <summary>
    /// For the combobox with the validation-actions in Batch-settings.
    /// </summary>
    public class OcrValidationActionType
    {
        public OcrValidationActionType()
        {

        }

        public OcrValidationActionType(OCRValidationAction action)
        {
            // Only Alert and Automatic get a text; any other action leaves Display null while
            // Value is still set.
            switch (action)
            {
                case OCRValidationAction.Alert:
                    this.Display = Resources.GetString149();
                    break;
                case OCRValidationAction.Automatic:
                    this.Display = Resources.GetString150();
                    break;
            }
            this.Value = action;
        }

        public string Display { get; set; }
        public OCRValidationAction Value { get; set; }
    }
}
