/*
 * Reads one object of type T from an XML file with DataContractSerializer. It starts at the first
 * element named after the type and returns null when no such element exists.
 */
using Replay.Common.WhiteLabeling.Contracts;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Replay.Common.WhiteLabeling.Implementation
{
    public class XmlConfigurationReader : IConfigurationReader
    {
        public T ReadConfiguration<T>(string path) where T : class
        {
            using (var reader = XmlReader.Create(path))
            {
                if (!reader.ReadToFollowing(typeof(T).Name))
                    return null;

                var serializer = new DataContractSerializer(typeof(T));
                // The true argument makes the serializer check that the element's name and
                // namespace match T's data contract before reading.
                return (T)serializer.ReadObject(reader, true);
            }
        }
    }
}
