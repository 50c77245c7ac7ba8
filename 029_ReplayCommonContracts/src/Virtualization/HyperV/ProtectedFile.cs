using System;
using System.IO;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    /// <summary>
    /// Represents a protected file - file with a physical representation on each of the cluster nodes.
    /// </summary>
    [Serializable]
    [DataContract(Name = "protectedFile", Namespace = StringLiterals.ManagementApiNamespace)]
    public class ProtectedFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProtectedFile"/> class.
        /// </summary>
        public ProtectedFile()
        {
            // The parameterless constructor also creates ClusterRepresentation, while the path
            // constructors do not, leaving it null there.
            FileToHostMapping = new HyperVServerFileIdInfoCollection();
            ClusterRepresentation = new ClusterNodesProtectedFileCollection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtectedFile"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="fileIdInfo">The file id information.</param>
        /// <param name="agentId">The agent id.</param>
        public ProtectedFile(string path, FileIdInfo fileIdInfo, Guid agentId)
        {
            FileToHostMapping = new HyperVServerFileIdInfoCollection();
            
            VirtualDiskPath = path; 
            // Records the first host's file identifier. FileIdInfo itself stays null, so equality
            // rests only on FileToHostMapping.
            FileToHostMapping.Add(new HyperVServerFileIdInfo(agentId, fileIdInfo));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtectedFile"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="fileIdInfo">The file id information.</param>
        /// <param name="agentId">The agent id.</param>
        /// <param name="isSharedVirtualDisk">if set to <c>true</c> [is shared virtual disk].</param>
        public ProtectedFile(string path, FileIdInfo fileIdInfo, Guid agentId, bool isSharedVirtualDisk) : this(path, fileIdInfo, agentId)
        {
            IsSharedVirtualDisk = isSharedVirtualDisk;
        }

        /// <summary>
        /// Gets or sets the file unique ids of the file.
        /// </summary>
        /// <value>
        /// The file identifier.
        /// </value>
        [DataMember(Name = "fileIdInfo")]
        public FileIdInfo FileIdInfo { get; set; }

        /// <summary>
        /// Gets or sets the cluster representation.
        /// </summary>
        /// <value>
        /// The cluster representation.
        /// </value>
        [DataMember(Name = "clusterRepresentation")]
        public ClusterNodesProtectedFileCollection ClusterRepresentation { get; private set; }

        /// <summary>
        /// Gets or sets the file to host mapping.
        /// </summary>
        /// <value>
        /// The file to host mapping.
        /// </value>
        [DataMember(Name = "fileToHostMapping")]
        public HyperVServerFileIdInfoCollection FileToHostMapping { get; set; }

        /// <summary>
        /// Gets the name of the virtual disk.
        /// </summary>
        /// <value>
        /// The name of the virtual disk.
        /// </value>
        public string VirtualDiskName
        {
            // Path.GetFileName returns null for a null path and throws on invalid path characters
            // on this framework.
            get { return Path.GetFileName(VirtualDiskPath); }
        }

        /// <summary>
        /// Gets or sets the virtual disks path of the file to be protected.
        /// </summary>
        /// <value>
        /// The virtual disk path.
        /// </value>
        [DataMember(Name = "virtualDiskPath")]
        public string VirtualDiskPath { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is shared virtual disk.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is shared virtual disk; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "isSharedVirtualDisk")]
        public bool IsSharedVirtualDisk { get; set; }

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

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ProtectedFile)obj);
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
                // Uses the collection's order-independent hash, which agrees with its set
                // equality.
                return (this.FileIdInfo != null ? this.FileIdInfo.GetHashCode() : 0) * 397 ^ (this.FileToHostMapping != null ? this.FileToHostMapping.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Implements the ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns></returns>
        public static bool operator ==(ProtectedFile left, ProtectedFile right)
        {
            return Object.Equals(left, right);
        }

        /// <summary>
        /// Implements the !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns></returns>
        public static bool operator !=(ProtectedFile left, ProtectedFile right)
        {
            return !Object.Equals(left, right);
        }

        protected bool Equals(ProtectedFile other)
        {
            // A null FileIdInfo on this side skips the id check, so equality becomes one-sided:
            // a.Equals(b) can be true while b.Equals(a) is false.
            if (this.FileIdInfo != null && this.FileIdInfo != other.FileIdInfo)
            {
                return false;
            }

            // Throws if this FileToHostMapping is null. When the other mapping is null, the result
            // is false.
            return this.FileToHostMapping.Equals(other.FileToHostMapping);
        }
    }
}
