using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    /// <summary>
    /// Represents a relation between protected file id and agent id.
    /// </summary>
    [Serializable]
    [DataContract(Name = "protectedFilesClusterNodesRepresentation", Namespace = StringLiterals.ManagementApiNamespace)]
    public class ClusterNodeProtectedFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClusterNodeProtectedFile"/> class.
        /// </summary>
        public ClusterNodeProtectedFile()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClusterNodeProtectedFile"/> class.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <param name="nodeProtectedFileId">The node protected file id.</param>
        public ClusterNodeProtectedFile(Guid nodeId, FileIdInfo nodeProtectedFileId)
        {
            // Pairs a cluster node with that node's own file identifier, since the same disk file
            // has a different identifier on each node.
            NodeId = nodeId;
            NodeProtectedFileId = nodeProtectedFileId;
        }

        /// <summary>
        /// Gets or sets the node id.
        /// </summary>
        /// <value>
        /// The node id.
        /// </value>
        [DataMember(Name = "nodeId")]
        public Guid NodeId { get; set; }

        /// <summary>
        /// Gets or sets the node protected file.
        /// </summary>
        /// <value>
        /// The node protected file.
        /// </value>
        [DataMember(Name = "nodeProtectedFileId")]
        public FileIdInfo NodeProtectedFileId { get; set; }
    }

    /// <summary>
    /// Represents a collection of relations between protected file id and agent id.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "clusterNodesProtectedFileCollection", ItemName = "ClusterNodeProtectedFile", Namespace = StringLiterals.ManagementApiNamespace)]
    public class ClusterNodesProtectedFileCollection : Collection<ClusterNodeProtectedFile>
    {
        /// <summary>
        /// Adds a new relation between agent id and protected file.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <param name="nodeFileIdInfo">The node file id information.</param>
        public void AddClusterNodesFileIdInfo(Guid nodeId, FileIdInfo nodeFileIdInfo)
        {
            // Duplicates are not rejected, so calling this twice with the same node gives two
            // entries.
            Add(new ClusterNodeProtectedFile(nodeId, nodeFileIdInfo));
        }
    }

    /// <summary>
    /// A representation of the file meta data, to be used by the agent for the filter driver level approach
    /// </summary>
    [Serializable]
    [DataContract(Name = "FileIdInfo", Namespace = StringLiterals.ManagementApiNamespace)]
    public sealed class FileIdInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileIdInfo"/> class.
        /// Needed for the sake of the java client serialization / de.
        /// </summary>
        public FileIdInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileIdInfo"/> class.
        /// </summary>
        /// <param name="driverFileId">The driver file id.</param>
        /// <param name="volumeSerialNumber">The volume serial number.</param>
        /// <param name="fileIdHighPart">The file id high part.</param>
        /// <param name="fileIdLowPart">The file id low part.</param>
        public FileIdInfo(int driverFileId, ulong volumeSerialNumber, ulong fileIdHighPart, ulong fileIdLowPart)
        {
            // All four parts together identify one file. Equality and hashing use every one of
            // them.
            DriverFileId = driverFileId;
            VolumeSerialNumber = volumeSerialNumber;
            FileIdHighPart = fileIdHighPart;
            FileIdLowPart = fileIdLowPart;
        }

        /// <summary>
        /// Gets or sets the driver file id.
        /// </summary>
        /// <value>
        /// The driver file id.
        /// </value>
        [DataMember(Name = "driverFileId")]
        public int DriverFileId { get; set; }
        
        /// <summary>
        /// Gets or sets the volume serial number.
        /// </summary>
        /// <value>
        /// The volume serial number.
        /// </value>
        [DataMember(Name = "volumeSerialNumber")]
        public UInt64 VolumeSerialNumber { get; set; }
        
        /// <summary>
        /// Gets or sets the file id high part.
        /// </summary>
        /// <value>
        /// The file id high part.
        /// </value>
        [DataMember(Name = "fileIdHighPart")]
        public UInt64 FileIdHighPart { get; set; }
        
        /// <summary>
        /// Gets or sets the file id low part.
        /// </summary>
        /// <value>
        /// The file id low part.
        /// </value>
        [DataMember(Name = "fileIdLowPart")]
        public UInt64 FileIdLowPart { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override String ToString() => String.Format(CultureInfo.InvariantCulture, "DriverFileId: {0}, VolumeSerialNumber: {1}, FileIdHighPart: {2}, FileIdLowPart: {3}", DriverFileId, VolumeSerialNumber, FileIdHighPart, FileIdLowPart);

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool Equals(FileIdInfo other)
        {
            // There is no null check here, so calling this directly with null throws
            // NullReferenceException. Equals(object) and the operators filter out null before they
            // get here.
            return (DriverFileId == other.DriverFileId) &&
                   (VolumeSerialNumber == other.VolumeSerialNumber) &&
                   (FileIdHighPart == other.FileIdHighPart) &&
                   (FileIdLowPart == other.FileIdLowPart);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override Boolean Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var other = obj as FileIdInfo;

            // The "as" cast accepts subclasses without a type check, which is fine because the
            // class is sealed.
            return other != null && Equals(other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override Int32 GetHashCode()
        {
            unchecked
            {
                // Each step multiplies the running hash by 397 and XORs in the next part. The
                // unchecked block lets the multiplication wrap instead of throwing on overflow.
                int hashCode = DriverFileId;
                hashCode = (hashCode * 397) ^ VolumeSerialNumber.GetHashCode();
                hashCode = (hashCode * 397) ^ FileIdHighPart.GetHashCode();
                hashCode = (hashCode * 397) ^ FileIdLowPart.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Implements the ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns></returns>
        public static bool operator ==(FileIdInfo left, FileIdInfo right)
        {
            // Object.Equals covers a null on either side before it calls the override, so "a ==
            // null" is safe. Writing left == right here would recurse.
            return Object.Equals(left, right);
        }

        /// <summary>
        /// Implements the !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns></returns>
        public static bool operator !=(FileIdInfo left, FileIdInfo right)
        {
            return !Object.Equals(left, right);
        }
    }
}
