using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    /// <summary>
    /// Represents a relation between protected file id and agent id.
    /// </summary>
    [Serializable]
    [DataContract(Name = "hyperVServerFileIdInfo", Namespace = StringLiterals.ManagementApiNamespace)]
    public class HyperVServerFileIdInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HyperVServerFileIdInfo"/> class.
        /// </summary>
        public HyperVServerFileIdInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HyperVServerFileIdInfo"/> class.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="protectedFileId">The node protected file id.</param>
        public HyperVServerFileIdInfo(Guid agentId, FileIdInfo protectedFileId)
        {
            // Same shape as ClusterNodeProtectedFile, but keyed by agent. The collection of these
            // is compared as a set.
            AgentId = agentId;
            ProtectedFileId = protectedFileId;
        }

        /// <summary>
        /// Gets or sets the node id.
        /// </summary>
        /// <value>
        /// The node id.
        /// </value>
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets the node protected file.
        /// </summary>
        /// <value>
        /// The node protected file.
        /// </value>
        [DataMember(Name = "protectedFileId")]
        public FileIdInfo ProtectedFileId { get; set; }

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

            return Equals((HyperVServerFileIdInfo)obj);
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
                // Throws NullReferenceException when ProtectedFileId is null, for example after
                // the parameterless constructor, so such an instance cannot go into a hash set.
                return (ProtectedFileId.GetHashCode() ^ AgentId.GetHashCode());
            }
        }

        /// <summary>
        /// Implements the ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns></returns>
        public static bool operator ==(HyperVServerFileIdInfo left, HyperVServerFileIdInfo right)
        {
            return Object.Equals(left, right);
        }

        /// <summary>
        /// Implements the !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns></returns>
        public static bool operator !=(HyperVServerFileIdInfo left, HyperVServerFileIdInfo right)
        {
            return !Object.Equals(left, right);
        }

        protected bool Equals(HyperVServerFileIdInfo other)
        {
            // Uses the FileIdInfo == operator, so two null file ids with the same agent count as
            // equal.
            return AgentId == other.AgentId && ProtectedFileId == other.ProtectedFileId;
        }
    }

    /// <summary>
    /// Represents a collection of relations between protected file id and agent id.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "hyperVServerFileIdInfoCollection", ItemName = "hyperVServerFileIdInfo", Namespace = StringLiterals.ManagementApiNamespace)]
    public class HyperVServerFileIdInfoCollection : System.Collections.ObjectModel.Collection<HyperVServerFileIdInfo>
    {
        /// <summary>
        /// Adds a new relation between agent id and protected file.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="fileIdInfo">The file id information.</param>
        public void AddHyperVServerFileIdInfo(Guid agentId, FileIdInfo fileIdInfo)
        {
            Add(new HyperVServerFileIdInfo(agentId, fileIdInfo));
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            var other = obj as HyperVServerFileIdInfoCollection;

            // Compares as sets, so order and duplicates are ignored: [a, a, b] equals [b, a].
            // Building the HashSet hashes every item, so any item with a null ProtectedFileId
            // throws here.
            return other != null && new System.Collections.Generic.HashSet<HyperVServerFileIdInfo>(this).SetEquals(other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // XOR ignores order, which is consistent with set equality. Each distinct item counts
            // once, so [a, a] hashes like [a].
            return this.Distinct().Aggregate(0, (current, serverFileIdInfo) => current ^ serverFileIdInfo.GetHashCode());
        }
    }
}
