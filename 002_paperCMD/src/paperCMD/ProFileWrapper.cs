using System;
using System.Collections.Generic;
using RestSharp;
using System.Windows.Forms;

namespace paperCMD
{
    public class ProFileWrapper
    {
        private RestClient client;

        public string server { get; set; }
        public string tenant { get; set; }
        public string user { get; set; }
        public string port { get; set; }
        private string password;

        internal class DocumentResponse
        {
            public string Name { get; set; }
            public string FriendlyName { get; set; }
            public HeaderContainer Header { get; set; }
        }

        internal class HeaderContainer
        {
            public List<Link> Links { get; set; }
            public bool ReferenceField { get; set; }
            public bool Required { get; set; }
            public bool ReadOnly { get; set; }
        }

        internal class Link
        {
            public string Type { get; set; }
            public string Href { get; set; }
        }
        internal class CharacteristicsResponse
        {
            public List<DocumentTypeCharacteristic> Characteristics { get; set; }
        }



        internal class FieldsResponse
        {
            public List<DocumentTypeCharacteristic> Fields { get; set; }
        }

        internal class DocumentTypeCharacteristic
        {
            public string Name { get; set; }
            public string FriendlyName { get; set; }
            public string ValueType { get; set; }
            public HeaderContainer Header { get; set; }
        }
    }
}
