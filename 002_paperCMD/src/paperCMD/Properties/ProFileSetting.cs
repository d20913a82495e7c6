/*
 * Holds connection data and a list of field settings; Clone copies deeply, so editing the copy's
 * list or its fields leaves the original unchanged.
 */
using System;
using System.Collections.Generic;

namespace paperCMD
{
    public class ProFileSetting : System.ICloneable
    {
        public string server = "";
        public int port = StaticDataAccess.IntAt(137);
        public string tenant = "";
        public string user = "";
        public List<ProFileFieldSetting> fields = new List<ProFileFieldSetting>();
        // Methode aus Interface System.ICloneable
        object System.ICloneable.Clone()
        {
            return Clone();
        }
        public ProFileSetting Clone()
        {
            ProFileSetting copy = (ProFileSetting)this.MemberwiseClone();
            // MemberwiseClone alone would leave both objects sharing one fields list.
            copy.fields = new List<ProFileFieldSetting>();
            foreach (ProFileFieldSetting field in this.fields)
            {
                copy.fields.Add(field.Clone());
            }
            return copy;
        }
    }
}
