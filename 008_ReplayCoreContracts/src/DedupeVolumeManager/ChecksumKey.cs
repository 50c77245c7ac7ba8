/*
 * A 32-byte checksum held as four UInt64 words. It has value equality and hashing, and it can be
 * read out of a byte buffer at a given offset; RecordMetadata embeds one at offset 0.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.DedupeVolumeManager
{
    /// <summary>
    /// The explicit offsets 0, 8, 16 and 24 with Pack=1 make the struct exactly 32 contiguous
    /// bytes, matching the slot that RecordMetadata reserves before DedupeHash at offset 32.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct ChecksumKey
    {
        [FieldOffset(0)]
        public UInt64 Key1;
        [FieldOffset(8)]
        public UInt64 Key2;
        [FieldOffset(16)]
        public UInt64 Key3;
        [FieldOffset(24)]
        public UInt64 Key4;

        public override bool Equals(object obj)
        {
            // obj must be a boxed ChecksumKey, because the cast throws for any other type or for
            // null.
            return this == (ChecksumKey) obj;
        }

        public override int GetHashCode()
        {
            // XORs the four word hashes, so keys that are equal under == always produce equal
            // hashes.
            return Key1.GetHashCode() ^ Key2.GetHashCode() ^ Key3.GetHashCode() ^ Key4.GetHashCode();
        }

        public static bool operator ==(ChecksumKey record1, ChecksumKey record2)
        {
            return record1.Key1 == record2.Key1 && record1.Key2 == record2.Key2 && record1.Key3 == record2.Key3 &&
                   record1.Key4 == record2.Key4;
        }

        public static bool operator !=(ChecksumKey record1, ChecksumKey record2)
        {
            return !(record1 == record2);
        }

        public static ChecksumKey GetKey(byte[] buffer, int offset)
        {
            // The check needs 32 bytes from offset onward; for example, a 40-byte buffer accepts
            // offsets up to 8, and offset 9 gives 41 > 40 and throws.
            if (buffer.Length < Marshal.SizeOf(typeof(ChecksumKey)) + offset)
            {
                throw new InternalBufferOverflowException(string.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.OperationDoesNotCompleteInBuffer, buffer.Length, offset));
            }

            // size is 8, so the words are read at offset, offset+8, offset+16 and offset+24, each
            // in the machine's byte order as BitConverter uses it.
            var size = Marshal.SizeOf(typeof(UInt64));

            return new ChecksumKey
            {
                Key1 = BitConverter.ToUInt64(buffer, offset),
                Key2 = BitConverter.ToUInt64(buffer, offset + size),
                Key3 = BitConverter.ToUInt64(buffer, offset + size * 2),
                Key4 = BitConverter.ToUInt64(buffer, offset + size * 3)
            };
        }
    }
}
