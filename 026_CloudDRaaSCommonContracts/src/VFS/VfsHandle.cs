/*
 * Identifies an open file system by a Guid. Equals and GetHashCode both use only Id, so two
 * handles with the same Id match as dictionary keys.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    [DataContract]
    public class VfsHandle
    {
        [DataMember]
        public Guid Id { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is VfsHandle other)
                return Id.Equals(other.Id);
            return false;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
