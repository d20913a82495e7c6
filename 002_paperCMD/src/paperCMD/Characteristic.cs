/*
 * Holds a name, its URL-form name and an extra-fields flag.
 */
namespace paperCMD
{
    public class Characteristic
    {
        public string name { get; set; }
        public string urlName { get; set; }
        public bool hasExtraFields { get; set; }
    }
}
