using System.IO;
using System.Xml.Serialization;

namespace Replay.Common.Implementation.Drivers
{
    /// <summary>
    /// Reads and writes the volume metadata file as XML.
    /// </summary>
    public partial class DriverMetadataManager
    {
        private static readonly XmlSerializer _volumeMetadataSerializer = new XmlSerializer(typeof(VolumeMetadataLinux));

        private static VolumeMetadataLinux ReadMetadata(Stream stream)
        {
            return (VolumeMetadataLinux)_volumeMetadataSerializer.Deserialize(stream);
        }

        private static void WriteMetadata(string metadataPath, VolumeMetadataLinux metadata)
        {
            using (var fileStream = File.Create(metadataPath))
            {
                _volumeMetadataSerializer.Serialize(fileStream, metadata);
            }
        }
    }
}
