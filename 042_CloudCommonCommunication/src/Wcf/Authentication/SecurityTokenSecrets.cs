/*
 * Reads identity broker authentication material from resources embedded in the entry assembly. The
 * resource name is the assembly's simple name, a dot and the file name; for example, entry
 * assembly Foo.Host gives Foo.Host.JWTKey.xml. Nothing is cached, so each property access reopens
 * and reparses the resource.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Cloud.Common.Communication.Wcf.Authentication
{
    public static class SecurityTokenSecrets
    {
        public static string IdentityBrokerSecret => GetXmlKey("JWTKey.xml");

        public static ICollection<string> IdentityBrokerValidIssuers
        {
            get
            {
                var assemblyRef = Assembly.GetEntryAssembly();
                var resourceFullName = assemblyRef.FullName.Split(',')[0] + '.' + "JWTValidIssuers.xml";

                using (var stream = assemblyRef.GetManifestResourceStream(resourceFullName))
                using (var reader = new StreamReader(stream))
                {
                    // XmlSerializer expects the default List<string> layout, an ArrayOfString root
                    // holding string elements; the list is rebuilt on every read.
                    var serializer = new XmlSerializer(typeof(List<string>));
                    return (List<string>)serializer.Deserialize(reader);
                }
            }
        }

        private static string GetXmlKey(string resource)
        {
            var assemblyRef = Assembly.GetEntryAssembly();
            var resourceFullName = assemblyRef.FullName.Split(',')[0] + '.' + resource;

            using (var stream = assemblyRef.GetManifestResourceStream(resourceFullName))
            {
                return new StreamReader(stream).ReadToEnd();
            }
        }
    }
}
