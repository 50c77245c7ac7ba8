/*
 * Managed mirror of a fixed binary header, declared field by field so it can be marshaled between
 * native memory and this class. Sequential layout with Pack = 8 means the declaration order and
 * field types fix every offset, so adding, removing or reordering fields changes the binary
 * layout. Text fields are fixed-length arrays of two-byte characters sized by the private
 * constants, and the Pad arrays are explicit two-byte fillers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Replay.Common.Implementation.ReplayEngine.Message
{
    /// <summary>
    /// Because this is a class, marshaling such as Marshal.PtrToStructure fills a new instance;
    /// CharSet Unicode matches the two-byte character arrays.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    public class LegacyFileHeader
    {
        public ushort HeaderLengthOld;
        public ushort PadAlignSize;
        public uint HeaderLength;
        public uint Version;
        public uint MagicNumber;
        public uint ConversionLength;
        public uint OperatingSystemVersion;
        public uint ServicePackMajor;
        public uint ServicePackMinor;
        public uint BuildNumber;
        public uint Architecture;
        public ushort CpuCount;
        /// <summary>
        /// ByValArray fields are marshaled inline with exactly SizeConst elements, here 2 bytes, so
        /// the array must have that length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U1, SizeConst = 2)]
        public Byte[] Pad;
        public ulong TotalPhysicalMemoryBytes;
        public uint IsSystemDisk;
        public ulong TotalSize;
        public ulong RawDiskTotalSize;
        public ulong FreeSpace;
        public Guid Guid;
        public uint Epoch;
        public uint PreviousEpoch;
        public uint NextEpoch;
        public uint FileType;
        /// <summary>
        /// FILETIME occupies two 32-bit halves, eight bytes in all.
        /// </summary>
        public System.Runtime.InteropServices.ComTypes.FILETIME EpochFileTime;
        public UInt16 CompressionLevel;
        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U1, SizeConst = 2)]
        public Byte[] Pad2;
        public uint Flags;
        public UInt32 VolumeSignature;


        /// <summary>
        /// Constants take no space in the layout; they only size the arrays below.
        /// </summary>
        private const int TevoMaxComputerNameLength = 64;
        private const int TevoMaxPath = 319;
        private const int TevoMaxProtectionGroupNameLength = 64;
        private const int TevoMaxSourceDomainLength = 64;

        /// <summary>
        /// Each element is marshaled as a 2-byte value, so an array sized by TevoMaxPath takes 319
        /// × 2 = 638 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = TevoMaxPath)]
        public Char[] ProtectedVolumeName;

        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = TevoMaxPath)]
        public Char[] ProtectedVolumeGuidName;

        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = TevoMaxPath)]
        public Char[] ProtectedVolumeLabel;

        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = TevoMaxPath)]
        public Char[] ProtectedVolumeClusterGroup;

        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = TevoMaxProtectionGroupNameLength)]
        public Char[] ProtectionGroupName;

        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = TevoMaxPath)]
        public Char[] TargetPath;

        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = TevoMaxSourceDomainLength)]
        public Char[] SourceDomain;

        /// <summary>
        /// One more than TevoMaxComputerNameLength: 65 elements, 130 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = TevoMaxComputerNameLength + 1)]
        public Char[] SourceMachine;

        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I2, SizeConst = TevoMaxComputerNameLength + 1)]
        public Char[] SourceCluster;

        public uint VolumesToTransferOffset;
        public uint ClusterNodesOffset;
        public uint DependentVolumeGuidsOffset;
        public uint EpochMetaOffset;

        public DiskGeometry DiskGeometry;
    }
}
