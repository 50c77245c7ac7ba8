using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver
{
    /// <summary>
    /// Represents a managed form of AAVD_AGENT_ERRORS
    /// </summary>
    internal enum AAVDAgentErrorCodes
    {
        /// <summary>
        /// AAVD_NO_ERROR.
        /// </summary>
        AAVD_NO_ERROR,

        /// <summary>
        /// AAVD_UNKNOWN_COMMAND.
        /// </summary>
        AAVD_UNKNOWN_COMMAND,

        /// <summary>
        /// AAVD_OUT_OF_MEMORY_ERROR.
        /// </summary>
        AAVD_OUT_OF_MEMORY_ERROR,

        /// <summary>
        /// AAVD_CORRUPTED_COMMAND_HEADER.
        /// </summary>
        AAVD_CORRUPTED_COMMAND_HEADER,

        /// <summary>
        /// AAVD_INCORRECT_COMMAND_HEADER.
        /// </summary>
        AAVD_INCORRECT_COMMAND_HEADER,

        /// <summary>
        /// AAVD_CORRUPTED_DATA_PACKAGE.
        /// </summary>
        AAVD_CORRUPTED_DATA_PACKAGE,

        /// <summary>
        /// AAVD_RESPONSE_TIMEOUT_EXCEEDED.
        /// </summary>
        AAVD_RESPONSE_TIMEOUT_EXCEEDED,

        /// <summary>
        /// AAVD_ERROR_SENDING_RESPONSE_TO_AGENT.
        /// </summary>
        AAVD_ERROR_SENDING_RESPONSE_TO_AGENT,

        /// <summary>
        /// AAVD_ERROR.
        /// </summary>
        AAVD_ERROR
    }

    /// <summary>
    /// Represents the legacy file header.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AAVDCoreLegacyFileHeaderType
    {
        #region Fields

        /// <summary>
        /// Represents HeaderLengthOld.
        /// </summary>
        public ushort HeaderLengthOld;

        /// <summary>
        /// Represents PadAlignSize
        /// </summary>
        public ushort PadAlignSize;

        /// <summary>
        /// Represents HeaderLength.
        /// </summary>
        public uint HeaderLength;

        /// <summary>
        /// Represents Version.
        /// </summary>
        public uint Version;

        /// <summary>
        /// Represents MagicNumber.
        /// </summary>
        public uint MagicNumber;

        /// <summary>
        /// Represents ConversionLength.
        /// </summary>
        public uint ConversionLength;

        /// <summary>
        /// Represents OsVersion.
        /// </summary>
        public uint OsVersion;

        /// <summary>
        /// Represents ServicePackMajor.
        /// </summary>
        public uint ServicePackMajor;

        /// <summary>
        /// Represents ServicePackMinor.
        /// </summary>
        public uint ServicePackMinor;

        /// <summary>
        /// Represents BuildNumber.
        /// </summary>
        public uint buildNumber;

        /// <summary>
        /// Represents Architecture.
        /// </summary>
        public uint architecture;

        /// <summary>
        /// Represents NumCpus.
        /// </summary>
        public ushort numCpus;

        /// <summary>
        /// Represents padding.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] pad;

        /// <summary>
        /// Represents IsSystemDisk.
        /// </summary>
        public uint IsSystemDisk;

        /// <summary>
        /// Represents TotalSize.
        /// </summary>
        public ulong TotalSize;

        /// <summary>
        /// Represents RawDiskTotalSize.
        /// </summary>
        public ulong RawDiskTotalSize;

        /// <summary>
        /// Represents FreeSpace.
        /// </summary>
        public ulong FreeSpace;

        /// <summary>
        /// Represents Data1.
        /// </summary>
        public uint Data1;

        /// <summary>
        /// Represents Data2.
        /// </summary>
        public ushort Data2;

        /// <summary>
        /// Represents Data3.
        /// </summary>
        public ushort Data3;

        /// <summary>
        /// Represents Data4.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data4;

        /// <summary>
        /// Represents Epoch.
        /// </summary>
        public uint Epoch;

        /// <summary>
        /// Represents PreviousEpoch.
        /// </summary>
        public uint PreviousEpoch;

        /// <summary>
        /// Represents NextEpoch.
        /// </summary>
        public uint NextEpoch;

        /// <summary>
        /// Type of file
        /// </summary>
        public uint FileType;

        /// <summary>
        /// Time of the file
        /// </summary>
        public uint FileTimeLow;

        /// <summary>
        /// Time of the file
        /// </summary>
        public uint FileTimeHigh;

        /// <summary>
        /// Represents CompressionLevel.
        /// </summary>
        public ushort CompressionLevel;

        /// <summary>
        /// Represents Pad2.
        /// </summary>
        public ushort Pad2;

        /// <summary>
        /// Represents Flags.
        /// </summary>
        public ushort Flags;

        /// <summary>
        /// Represents VolumeSignature.
        /// </summary>
        public ushort VolumeSignature;
        #endregion
    }
}
