/*
 * Converts objects to and from text with the data contract serializers: DtoToXml writes XML for a
 * declared type, and the JSON pair writes and reads UTF-8 JSON. CloneObject and IsEqualTo are
 * built on the JSON pair. Cloning is a serialize-then-deserialize round trip, and equality
 * compares the two JSON strings. Each method works through a fresh MemoryStream whose bytes are
 * decoded as UTF-8.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;

namespace GarneNor.LicensePortal.Helpers
{
    public static class SerializationHelper
    {
        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:Dispose objects before losing scope",
            Justification = "It's not mandatory to dispose memory stream due to its nature")]
        public static string DtoToXml<T>(T value)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var xmlWriter = XmlDictionaryWriter.CreateTextWriter(memoryStream, Encoding.UTF8))
                {
                    var serializer = new DataContractSerializer(typeof(T));
                    serializer.WriteObject(xmlWriter, value);
                    // Flush pushes buffered output into the stream before ToArray reads it;
                    // without it the returned XML could be cut short.
                    xmlWriter.Flush();
                }

                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:Dispose objects before losing scope",
            Justification = "It's not mandatory to dispose memory stream due to its nature")]
        public static string DtoToXml(System.Type type, object value)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var xmlWriter = XmlDictionaryWriter.CreateTextWriter(memoryStream, Encoding.UTF8))
                {
                    // The given type is the root contract, so value must be that type or one its
                    // contract knows.
                    var serializer = new DataContractSerializer(type);
                    serializer.WriteObject(xmlWriter, value);
                    xmlWriter.Flush();
                }

                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        public static T DeserializeFromJson<T>(this string json)
        {
            using (var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                var serializer = new DataContractJsonSerializer(typeof(T));
                return (T)serializer.ReadObject(memoryStream);
            }
        }

        public static string SerializeToJson<T>(this T value)
        {
            // This uses the runtime type, not T, so a derived object is written with its own
            // members; a null value throws NullReferenceException here.
            var serializer = new DataContractJsonSerializer(value.GetType());
            using (var memoryStream = new MemoryStream())
            {
                serializer.WriteObject(memoryStream, value);
                memoryStream.Flush();
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        public static T CloneObject<T>(this T value)
        {
            return value.SerializeToJson().DeserializeFromJson<T>();
        }

        public static bool IsEqualTo<T>(this T value1, T value2)
        {
            var json1 = value1.SerializeToJson();
            var json2 = value2.SerializeToJson();
            // Values are equal when their JSON text matches exactly; members outside the data
            // contract take no part in the comparison.
            return json1 == json2;
        }
    }
}
