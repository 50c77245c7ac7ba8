/*
 * Defines a message asking for plugin metadata, along with the serializable metadata and drive
 * description types. IncludeDriveInfo on the request says whether drive details are wanted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.DRaaSPlugin
{
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class DriveInformation
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public DriveType DriveType { get; set; }

        /// <summary>
        /// The sizes are unsigned 64-bit counts. Available and total free space are kept apart,
        /// matching System.IO.DriveInfo's fields of the same names, where the available space can
        /// be lower because of user quotas.
        /// </summary>
        [DataMember]
        public UInt64 AvailableFreeSpace { get; set; }

        [DataMember]
        public UInt64 TotalSize { get; set; }

        [DataMember]
        public UInt64 TotalFreeSpace { get; set; }
    }

    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class DRaaSPluginMetadata
    {
        /// <summary>
        /// Gets or sets the DRaaS plugin communication port.
        /// </summary>
        [DataMember]
        public int Port { get; set; }

        [DataMember]
        public IEnumerable<DriveInformation> DrivesInformation { get; set; }

        [DataMember]
        public DRaaSPluginFeatures Features { get; set; }
    }

    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class GetDRaaSPluginMetadataMessage : DRaaSPluginMessage
    {
        [DataMember]
        public bool IncludeDriveInfo { get; set; }
    }
}
