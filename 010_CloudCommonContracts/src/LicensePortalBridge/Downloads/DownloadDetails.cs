/*
 * Describes one downloadable installer for data contract serialization. The sizes are carried as
 * strings, so they must be parsed before any arithmetic can be done on them.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Downloads
{
    [DataContract]
    public class DownloadDetails
    {
        [DataMember]
        public int DownloadId { get; set; }

        [DataMember]
        public string InstallerName { get; set; }

        [DataMember]
        public string x86Size { get; set; }

        [DataMember]
        public string x64Size { get; set; }

        [DataMember]
        public DownloadType DownloadType { get; set; }

        [DataMember]
        public string InstallerNameDetail { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
