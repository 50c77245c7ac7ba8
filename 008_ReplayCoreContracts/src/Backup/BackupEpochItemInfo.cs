/*
 * Identifies one epoch of one agent item within a backup segment, with value equality so entries
 * can be matched in hash-based collections. Equals and GetHashCode use only AgentId, TevoGuid and
 * EpochNumber. SegmentNumber, CoreId and IsIncomplete take no part, so entries that differ only in
 * those compare equal.
 */
using System;

namespace Replay.Core.Contracts.Backup
{
    public class BackupEpochItemInfo
    {
        public uint SegmentNumber { get; set; }

        public Guid CoreId { get; set; }
        
        public Guid AgentId { get; set; }

        public Guid TevoGuid { get; set; }

        public uint EpochNumber { get; set; }
        public bool IsIncomplete { get; set; }

        /// <summary>
        /// The left operand is typed object, so this operator is used whenever the right side is a
        /// BackupEpochItemInfo; a null left equals only a null right.
        /// </summary>
        public static bool operator == (object left, BackupEpochItemInfo right)
        {
            return ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));
        }

        public static bool operator != (object left, BackupEpochItemInfo right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj != null && Equals(obj as BackupEpochItemInfo);
        }

        public bool Equals(BackupEpochItemInfo other)
        {
            return other != null && AgentId == other.AgentId && TevoGuid == other.TevoGuid && EpochNumber == other.EpochNumber;
        }

        public override int GetHashCode()
        {
            // XORs the hashes of exactly the three fields Equals compares, so equal items always
            // hash alike.
            return AgentId.GetHashCode() ^ TevoGuid.GetHashCode() ^ EpochNumber.GetHashCode();
        }
    }
}
