using System.Collections.Generic;

namespace paperCMD
{
    /// <summary>
    /// A character a combo box offers (the split characters of the OCR settings)
    /// </summary>
    public class ComboboxDisplayValueAsChar
    {
        public string Display { get; set; }
        public char Value { get; set; }

        public ComboboxDisplayValueAsChar(char value, string display)
        {
            Value = value;
            // There are two spaces before the name in brackets, e.g. "_  (underscore)". The space
            // character shows as "   (space)".
            Display = string.Format("{0}  ({1})", value, display);
        }

        /// <summary>
        /// The characters that may stand in a file name in place of the ones it cannot hold
        /// </summary>
        public static List<ComboboxDisplayValueAsChar> GetList()
        {
            // Each call makes a new list, so two combo boxes never bind to the same one.
            return new List<ComboboxDisplayValueAsChar>
            {
                new ComboboxDisplayValueAsChar('_', "underscore"),
                new ComboboxDisplayValueAsChar('-', "hyphen"),
                new ComboboxDisplayValueAsChar('.', "full stop"),
                new ComboboxDisplayValueAsChar(' ', "space")
            };
        }
    }
}
