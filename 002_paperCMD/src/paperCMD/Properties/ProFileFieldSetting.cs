/*
 * Stores one field as url, name and value strings; Clone returns a shallow copy, which suffices
 * because strings are immutable.
 */
using System;

namespace paperCMD
{
    public class ProFileFieldSetting : System.ICloneable
    {
        public string url;
        public string name;
        public string value;
        object System.ICloneable.Clone()
        {
            return Clone();
        }
        public ProFileFieldSetting Clone()
        {
            return (ProFileFieldSetting) this.MemberwiseClone();
        }
    }
}
