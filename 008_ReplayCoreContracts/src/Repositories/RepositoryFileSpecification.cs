using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.DedupeVolumeManager;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// This is the file specification of all the repository files. It is a part of the total repository specification.
    /// </summary>
    [Serializable, DataContract(
        Name = "reposFileSpec",
        Namespace = "http://contracts.example/management/api/2010/05")]
    public class RepositoryFileSpecification
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryFileSpecification"/> class.
        /// </summary>
        public RepositoryFileSpecification()
        {
            // Defaults of 512-byte sectors and 8192-byte average records apply unless the caller
            // overrides them.
            this.BytesPerSector = 512;
            this.AverageBytesPerRecord = 8192;
            // Write caching is off unless requested.
            this.WriteCachingPolicy = WriteCachingPolicy.Off;
        }

        /// <summary>
        /// Gets or sets the data path name.
        /// </summary>
        [DataMember(Name = "dataPath", Order = 1)]
        public string DataPath { get; set; }

        /// <summary>
        /// Gets or sets the metadata path name.
        /// </summary>
        [DataMember(Name = "metadataPath", Order = 2)]
        public string MetadataPath { get; set; }

        /// <summary>
        /// Gets or sets network username (for CIFS shares).
        /// </summary>
        [DataMember(Name = "user", Order = 3)]
        public string NetworkUserName { get; set; }

        /// <summary>
        /// Gets or sets network password (for CIFS shares).
        /// </summary>
        [DataMember(Name = "password", Order = 4)]
        [EncryptedConfigurationItem]
        public string NetworkPassword { get; set; }

        /// <summary>
        /// Gets or sets the size of the repository in bytes.
        /// </summary>
        [DataMember(Name = "size", Order = 5)]
        public ulong Size { get; set; }

        /// <summary>
        /// Gets or sets the disk format game parameter - bytes per sector in bytes.
        /// </summary>
        [DataMember(Name = "bytesPerSector", Order = 6)]
        public uint BytesPerSector { get; set; }

        /// <summary>
        /// Gets or sets the disk format game parameter - average bytes per record.
        /// </summary>
        [DataMember(Name = "averageBytesPerRecord", Order = 7)]
        public uint AverageBytesPerRecord { get; set; }

        /// <summary>
        /// Gets or sets the write caching policy.
        /// </summary>
        [DataMember(Name = "writeCachingPolicy", Order = 8)]
        public WriteCachingPolicy WriteCachingPolicy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to create on cifs server.
        /// </summary>
        [DataMember(Name = "createOnCifs", Order = 9)]
        public bool CreateOnCifs { get; set; }

        /// <summary>
        /// Gets or set the network credentials account id for accessing network shares.
        /// </summary>
        [DataMember(Name = "networkCredentialsAccountId", Order = 10)]
        public Guid NetworkCredentialsAccountId { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not this is a network share specification (MetadataPath or DataPath contains UNC or CIFS path).
        /// </summary>
        public bool IsNetworkSpecification
        {
            get
            {
                // UNC (\\) or CIFS (//) paths are URLs to restore points
                if (this.MetadataPath == null || this.DataPath == null)
                {
                    // Both paths must be set; one missing path means not network, even if the
                    // other is a UNC path.
                    return false;
                }

                try
                {
                    // Relative paths make the Uri constructor throw UriFormatException, caught
                    // below, so only absolute paths can be detected.
                    var metadataUri = new Uri(this.MetadataPath);
                    var dataUri = new Uri(this.DataPath);

                    // Either path on a share is enough: a local data path with \\server\meta
                    // counts as network.
                    return metadataUri.IsUnc || dataUri.IsUnc;
                }
                catch (UriFormatException)
                {
                    return false;
                }
            }
        }
    }
}
