// Stand-in for the old Microsoft.Http REST client library (not served by any registry): data contract bodies.
using System.IO;
using System.Runtime.Serialization;

namespace Microsoft.Http
{
    /// <summary>
    /// Writes and reads bodies as data contracts in XML.
    /// </summary>
    public static class HttpContentExtensions
    {
        public static HttpContent CreateDataContract<T>(T value)
        {
            using (var memory = new MemoryStream())
            {
                new DataContractSerializer(typeof(T)).WriteObject(memory, value);
                return HttpContent.Create(memory.ToArray(), "application/xml; charset=utf-8");
            }
        }

        public static T ReadAsDataContract<T>(this HttpContent content)
        {
            return content.ReadAsDataContract<T>(new DataContractSerializer(typeof(T)));
        }

        public static T ReadAsDataContract<T>(this HttpContent content, DataContractSerializer serializer)
        {
            using (var stream = content.ReadAsStream())
            {
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
