/*
 * Describes one field by its names, value type, flags and a list of characteristic values.
 */
using System.Collections.Generic;

namespace paperCMD
{
    public class Field
    {
        public Field()
        {
            // Starts empty, so adding values needs no null check.
            valueList = new List<Characteristic>();
        }

        public string name { get; set; }
        public string urlName { get; set; }
        public string valueType { get; set; }
        public bool referenceField { get; set; }
        public bool required { get; set; }
        public bool readOnly { get; set; }
        public List<Characteristic> valueList { get; set; }
    }
}
