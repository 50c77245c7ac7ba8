using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using System.ComponentModel;

namespace Replay.Core.Contracts.Appliance.Virtual
{
    /// <summary>
    /// Represents a partition created during virtual appliance storage provisioning
    /// </summary>
    [DataContract(Name = "virtualApplianceStorageVolume", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("Represents a partition created during virtual appliance storage provisioning")]
    public class VirtualApplianceStorageVolume
    {
        public VirtualApplianceStorageVolume()
        {
            // Starts as an empty collection so MountPointsString works on a new instance without a
            // null check.
            MountPoints = new StringCollection();
        }
        
        /// <summary>
        /// Partition name
        /// </summary>
        [DataMember(Name = "volumeName")]
        [Description("Name of the partition")]
        public string VolumeName 
        { 
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the operating system mount point
        /// </summary>        
        [DataMember(Name = "mountPoints")]
        [Description("Operating system mount point")]
        public StringCollection MountPoints
        {
            get;
            set;
        }

        /// <summary>
        /// Size in bytes.
        /// </summary>
        [DataMember(Name = "size")]
        [Description("Size in bytes")]
        public ulong Size
        {
            get;
            set;
        }

        /// <summary>
        /// Whether the volume was created as part of the Appliance storage provisioning or was created outside of recommended model
        /// </summary>        
        [DataMember(Name = "isValid")]
        [Description("Whether the volume was created as part of the Appliance storage provisioning or was created outside of recommended model")]
        public bool IsValid
        {
            get;
            set;
        }

        /// <summary>
        /// The reason of the volume being invalid. Empty string for valid volumes
        /// </summary>
        [DataMember(Name = "statusDescription")]
        [Description("The reason of the volume being invalid. Empty string for valid volumes")]
        public string StatusDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Mount points in string format
        /// </summary>
        public string MountPointsString
        {            
            get
            {
                // Joins with a comma and a space, e.g. two points give "C:\, D:\"; an empty
                // collection gives an empty string.
                return string.Join(", ", MountPoints);
            }
        }
    }
}
