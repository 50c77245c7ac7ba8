/*
 * A packed, fixed-layout metadata record for one stored block. It holds a 32-byte integrity
 * checksum, a 16-byte dedupe hash, five IV bytes, a combined size-and-mode word and a size. It can
 * be turned into raw bytes and compared by value.
 */
using System.Runtime.InteropServices;

namespace Replay.Core.Contracts.DedupeVolumeManager
{
    /// <summary>
    /// The offsets run checksum 0–31, dedupe hash 32–47, IV bytes 48–52, TrueSizeAndMode 53–56 and
    /// Size 57–60, with no padding because of Pack=1.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
	public struct RecordMetadata
	{
        /// <summary>
        /// The mode constants are single bits (1, 2, 4, 128), so they can be combined in the top
        /// byte of TrueSizeAndMode.
        /// </summary>
        public const byte RecordModeDedupe = 1;
        public const byte RecordModeCompress = 2;
        public const byte RecordModeEncrypt = 4;
        public const byte RecordModeValid = 128;
        
        [FieldOffset(0)]
        public ChecksumKey IntegrityChecksum;
        [FieldOffset(32)]
        public DedupeKey DedupeHash;
        [FieldOffset(48)]
        public byte IvByte0;
        [FieldOffset(49)]
        public byte IvByte1;
        [FieldOffset(50)]
        public byte IvByte2;
        [FieldOffset(51)]
        public byte IvByte3;
        [FieldOffset(52)]
        public byte IvByte4;
        [FieldOffset(53)]
        public uint TrueSizeAndMode;
        [FieldOffset(57)]
        public uint Size;

        /// <summary>
        /// Mode is the top 8 bits. For example, 0x81002000 &gt;&gt; 24 = 0x81, which is
        /// RecordModeValid | RecordModeDedupe; the lower 24 bits belong to the rest of the word.
        /// </summary>
        public uint Mode { get { return TrueSizeAndMode >> 24; } }

        public byte[] ToBytes()
        {
	        // MetadataBlockSize is Marshal.SizeOf of this struct, so the copy below fills the
	        // array exactly.
	        var array = new byte[DedupeConstants.MetadataBlockSize];

	        var size = Marshal.SizeOf(this);
	        // Marshals the struct into unmanaged memory, copies those bytes into the managed
	        // array, then frees the memory.
	        var ptr = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(this, ptr, true);
			Marshal.Copy(ptr, array, 0, size);
			Marshal.FreeHGlobal(ptr);

	        return array;
        }

	    public override bool Equals(object obj)
	    {
	        return this == (RecordMetadata) obj;
	    }

	    public override int GetHashCode()
	    {
	        return TrueSizeAndMode.GetHashCode() ^ IvByte0.GetHashCode() ^ IvByte1.GetHashCode() ^ IvByte2.GetHashCode() ^ IvByte3.GetHashCode() ^ IvByte4.GetHashCode() ^ IntegrityChecksum.GetHashCode() ^ DedupeHash.GetHashCode() ^ Size.GetHashCode();
	    }

        /// <summary>
        /// Two records are equal only when every field matches, including the nested checksum and
        /// dedupe keys.
        /// </summary>
        public static bool operator ==(RecordMetadata record1, RecordMetadata record2)
        {
            return record1.TrueSizeAndMode == record2.TrueSizeAndMode && record1.IvByte0 == record2.IvByte0 && record1.IvByte1 == record2.IvByte1 && record1.IvByte2 == record2.IvByte2 && record1.IvByte3 == record2.IvByte3 && record1.IvByte4 == record2.IvByte4 && record1.IntegrityChecksum == record2.IntegrityChecksum && record1.DedupeHash == record2.DedupeHash && record1.Size == record2.Size;
        }

        public static bool operator !=(RecordMetadata record1, RecordMetadata record2)
        {
            return !(record1 == record2);
        }
	}
}
