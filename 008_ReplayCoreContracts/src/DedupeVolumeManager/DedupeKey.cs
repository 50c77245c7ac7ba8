/*
 * A 16-byte key of two UInt64 words at offsets 0 and 8, with value equality over both words.
 * RecordMetadata holds one as DedupeHash at offset 32.
 */
using System;
using System.Runtime.InteropServices;

namespace Replay.Core.Contracts.DedupeVolumeManager
{
     [StructLayout(LayoutKind.Explicit, Pack = 1)]
	public struct DedupeKey
	{
		[FieldOffset(0)]
        public UInt64 Key1;
        [FieldOffset(8)]
        public UInt64 Key2;

        public override bool Equals(object obj)
        {
            return this == (DedupeKey) obj;
        }

        public override int GetHashCode()
        {
            // XOR of both word hashes keeps the hash consistent with ==, which compares both
            // words.
            return Key1.GetHashCode() ^ Key2.GetHashCode();
        }

        public static bool operator ==(DedupeKey record1, DedupeKey record2)
        {
            return record1.Key1 == record2.Key1 && record1.Key2 == record2.Key2;
        }

        public static bool operator !=(DedupeKey record1, DedupeKey record2)
        {
            return !(record1 == record2);
        }
	}
}
