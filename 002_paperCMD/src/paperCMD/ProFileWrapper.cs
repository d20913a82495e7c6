/*
 * Talks to a REST document service over HTTPS with basic authentication. It lists document types,
 * lists a type's fields together with their selectable values, and uploads a file as a document.
 * Every read goes through Get, which fills the tenant and type into the URL template, deserializes
 * the JSON into the nested response classes and throws on failure. FindLink then searches each
 * item's header links to tell whether a type has fields or a field has a value list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using RestSharp;
using RestSharp.Authenticators;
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

        /// <summary>
        /// The document type of a filed document that is no TIFF.
        /// </summary>
        public static string documentMainType = "PDF";

        public ProFileWrapper(string server, string port, string tenant, string user, string password)
        {
            this.server = server;
            this.port = port;
            this.tenant = tenant;
            this.user = user;
            this.password = password;
            client = new RestClient(string.Format("https://{0}:{1}/", server, port));
            client.Authenticator = new HttpBasicAuthenticator(user, password);
        }

        /// <summary>
        /// Uploads the file as a document of the type with the fields' values; true on success.
        /// </summary>
        public bool uploadDocument(string file, List<ProFileFieldSetting> fields, string documentType)
        {
            RestRequest request = new RestRequest("{tenant}/documenttypes/{type}/documents", Method.POST);
            request.AddUrlSegment("tenant", tenant);
            request.AddUrlSegment("type", documentType);
            request.AddFile("file", file);
            foreach (ProFileFieldSetting field in fields)
            {
                // Each field is sent as a parameter named by its url, and a null value is sent as
                // an empty string rather than dropped.
                request.AddParameter(field.url, field.value ?? "");
            }
            // Only HTTP 201 Created counts as success. Any other status, including other 2xx codes
            // or a failed connection, returns false instead of throwing.
            return client.Execute(request).StatusCode == HttpStatusCode.Created;
        }

        /// <summary>
        /// The document types, each as a Characteristic; hasExtraFields when it has fields.
        /// </summary>
        public List<Characteristic> getDocumentTypes()
        {
            // A type gets hasExtraFields when its header carries a link of type "fields"; a
            // missing header or link list counts as no fields. Errors from Get propagate to the
            // caller.
            return Get<List<DocumentResponse>>("{tenant}/documenttypes", "")
                .Select(type => new Characteristic { name = type.FriendlyName, urlName = type.Name, hasExtraFields = FindLink(type.Header, "fields") != null }).ToList();
        }

        /// <summary>
        /// The fields of a document type, each with its list of values where it has one.
        /// </summary>
        public List<Field> getFields(string documentType)
        {
            List<Field> fields = new List<Field>();
            foreach (DocumentTypeCharacteristic response in Get<FieldsResponse>("{tenant}/documenttypes/{type}/fields", documentType).Fields)
            {
                Field field = new Field { name = response.FriendlyName, urlName = response.Name, valueType = response.ValueType,
                    referenceField = response.Header.ReferenceField, required = response.Header.Required, readOnly = response.Header.ReadOnly };
                Link values = FindLink(response.Header, "characteristics");
                if (values != null)
                {
                    // The link's Href is used as the resource of a further request, so each field
                    // with a value list costs one extra round trip.
                    foreach (DocumentTypeCharacteristic value in Get<CharacteristicsResponse>(values.Href, documentType).Characteristics)
                    {
                        field.valueList.Add(new Characteristic { name = value.FriendlyName, urlName = value.Name, hasExtraFields = FindLink(value.Header, "fields") != null });
                    }
                }
                fields.Add(field);
            }
            return fields;
        }

        private T Get<T>(string resource, string documentType) where T : new()
        {
            RestRequest request = new RestRequest(resource, Method.GET);
            request.AddUrlSegment("tenant", tenant);
            // The type segment is added on every call; on a template without {type}, such as the
            // document type list, it has no effect.
            request.AddUrlSegment("type", documentType);
            IRestResponse<T> response = client.Execute<T>(request);
            if (!response.IsSuccessful)
            {
                // A response that completed with an error status reports the server's status
                // description; a transport failure reports the client's error message and carries
                // the underlying exception.
                throw new WebException(response.ResponseStatus == ResponseStatus.Completed ? response.StatusDescription : response.ErrorMessage, response.ErrorException);
            }
            return response.Data;
        }

        private static Link FindLink(HeaderContainer header, string type)
        {
            return header == null || header.Links == null ? null : header.Links.FirstOrDefault(link => link.Type == type);
        }

        /// <summary>
        /// The nested classes mirror the JSON the service returns and are filled by RestSharp's
        /// deserializer through their property names.
        /// </summary>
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
