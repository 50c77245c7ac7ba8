/*
 * Holds a disk's name, number and GUID string for data-contract serialization, with constructors
 * that chain from name to number to GUID. Equality and hashing use only Name and Number, so two
 * instances that differ only in GuidName compare equal and hash alike.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Storage
{
    [Serializable]
    [DataContract(Name = "diskName", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DiskName
    {
        public DiskName() { }

        public DiskName(string name)
        {
            this.Name = name;
        }

        public DiskName(string name, uint diskNumber) : this (name)
        {
            this.Number = diskNumber;
        }

        public DiskName(string name, uint diskNumber, string guidName) : this(name, diskNumber)
        {
            this.GuidName = guidName;
        }

        /// <summary>
        /// Disk name
        /// </summary>
        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }

        /// <summary>
        /// Disk number
        /// </summary>
        [DataMember(Name = "number", Order = 2)]
        public uint Number { get; set; }

        /// <summary>
        /// Disk GUID
        /// </summary>
        [DataMember(Name = "guidName", Order = 3)]
        public string GuidName { get; set; }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode() ^ this.Number.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var otherDiskName = obj as DiskName;
            if (otherDiskName == null)
            {
                return false;
            }
            // GuidName is left out, matching GetHashCode. Name uses ordinal string equality, so
            // two null names count as equal.
            return this.Name == otherDiskName.Name && this.Number == otherDiskName.Number;
        }

        /// <summary>
        /// Two null references are equal, and a null left side against a non-null right side is
        /// unequal. Otherwise Equals decides, and it returns false for a null right side.
        /// </summary>
        public static bool operator ==(DiskName disk1, DiskName disk2)
        {
            if ((object)disk1 == null)
            {
                if ((object)disk2 == null)
                {
                    return true;
                }
                return false;
            }
            return disk1.Equals(disk2);
        }

        /// <summary>
        /// Mirrors == case by case, so != is always its exact negation, including when either side
        /// is null.
        /// </summary>
        public static bool operator !=(DiskName disk1, DiskName disk2)
        {
            if ((object)disk1 == null)
            {
                if ((object)disk2 == null)
                {
                    return false;
                }
                return true;
            }
            return !disk1.Equals(disk2);
        }
    }
}
