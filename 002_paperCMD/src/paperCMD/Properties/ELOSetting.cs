using System.Collections.Generic;


namespace paperCMD
{
    /// <summary>
    /// Einstellungen für das Ablegen in ELO
    /// </summary>
    public class ELOSetting : System.ICloneable
    {
        public string shortDesc;
        public int folder;
        public int type = StaticDataAccess.IntAt(182);
        public int mask;
        public int user;
        public string additionalText;
        /// <summary>
        /// DocumentValueName. Value Name der Datei, in die der Wert rein kommt.
        /// </summary>
        public List<string> values = new List<string>();
        public string xDate;
        // Methode aus Interface System.ICloneable
        object System.ICloneable.Clone()
        {
            return Clone();
        }
        public ELOSetting Clone()
        {
            ELOSetting copy = (ELOSetting) this.MemberwiseClone();
            copy.values = new List<string>();
            foreach (string value in this.values)
            {
                copy.values.Add(value);
            }
            return copy;
        }
    }
}
