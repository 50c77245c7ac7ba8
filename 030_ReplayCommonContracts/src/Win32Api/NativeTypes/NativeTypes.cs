using System.ServiceProcess;
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    [Flags]
    public enum DiskAttributes : ulong
    {
        None = 0, 
        Offline = 0x1, 
        ReadOnly = 0x2
    }

    public enum DriveType
    {
        DriveUnknown     = 0x0000,
        DriveNoRootDir   = 0x0001,
        DriveRemovable   = 0x0002,
        DriveFixed       = 0x0003,
        DriveRemote      = 0x0004,
        DriveCDRom       = 0x0005,
        DriveRamDisk     = 0x0006
    }

    [Flags]
    [GeneratedCode("Win32 declarations", "0")]
    public enum ErrorModes
    {
        SYSTEM_DEFAULT          = 0x0000,
        SEM_FAILCRITICALERRORS  = 0x0001,
        SEM_NOALIGNMENTFAULTEXCEPT = 0x0004,
        SEM_NOGPFAULTERRORBOX   = 0x0002,
        SEM_NOOPENFILEERRORBOX  = 0x8000,
    }

    [Flags]
    public enum FileSystemFlags : uint
    {
        FileCasePreservedNames = 0x00000002,
        FileCaseSensitiveSearch = 0x00000001,
        FileFileCompression = 0x00000010,
        FileNamedStreams = 0x00040000,
        FilePersistentAcls = 0x00000008,
        FileReadOnlyVolume = 0x00080000,
        FileSequentialWriteOnce = 0x00100000,
        FileSupportsEncryption = 0x00020000,
        FileSupportsExtendedAttributes = 0x00800000,
        FileSupportsHardLinks = 0x00400000,
        FileSupportsObjectIds = 0x00010000,
        FileSupportsOpenFileById = 0x01000000,
        FileSupportsReparsePoints = 0x00000080,
        FileSupportsSparseFiles = 0x00000040,
        FileSupportsTransactions = 0x00200000,
        FileSupportsUsnJournal = 0x02000000,
        FileUnicodeOnDisk = 0x00000004,
        FileVolumeIsCompressed = 0x00008000,
        FileVolumeQuotas = 0x00000020,
    }

    [Flags]
    public enum GptAttributes : ulong
    {
        None        = 0,

        // Guid Partition Table Attributes for Microsoft Windows
        ReadOnly    = 1152921504606846976,
        ShadowCopy  = 2305843009213693952,
        Hidden      = 4611686018427387904,
        NoDriveLetter = 9223372036854775808,
    };

    [GeneratedCode("Manually", "N/A")]
    public enum NetJoinStatus
    {
        NetSetupUnknownStatus   = 0,
        NetSetupUnjoined        = 1,
        NetSetupWorkgroupName   = 2,
        NetSetupDomainName      = 3
    }

    [StructLayout(LayoutKind.Explicit, CharSet = CharSet.Unicode)]
    public struct PartitionInformationGpt
    {
        [FieldOffset(0)]
        public Guid PartitionType; // PARTITION_BASIC_DATA_GUID
        [FieldOffset(16)]
        public Guid PartitionId;
        [FieldOffset(32)]
        public UInt64 Attributes;
        [FieldOffset(40)]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36, ArraySubType = UnmanagedType.I2)]
        public char[] Name;
    }

    public enum PartitionInformationStyle
    {
        PartitionStyleMbr = 0,
        PartitionStyleGpt = 1,
        PartitionStyleRaw = 2
    }

    [GeneratedCode("Manually", "N/A")]
    [Flags]
    public enum ProcessCreationFlags 
    {
        CREATE_NEW_CONSOLE = 0x00000010,
        CREATE_UNICODE_ENVIRONMENT = 0x00000400
    }

    public enum ProductType : byte
    {
        NTWorkstation = 1,
        NTDomainController = 2,
        NTServer = 3,
    }

    [GeneratedCode("Manually", "N/A")]
    [Flags]
    public enum ServerType : long
    {
        None                    = 0,
        TypeWorkstation         = 0x00000001,
        TypeServer              = 0x00000002,
        TypeSqlServer           = 0x00000004,
        TypeDomainCtrl          = 0x00000008,
        TypeDomainBakCtrl       = 0x00000010,
        TypeTimeSource          = 0x00000020,
        TypeAfp                 = 0x00000040,
        TypeNovell              = 0x00000080,
        TypeDomainMember        = 0x00000100,
        TypePrintQServer        = 0x00000200,
        TypeDialinServer        = 0x00000400,
        TypeXenixServer         = 0x00000800,
        TypeServerUnix          = 0x00000800,
        TypeNT                  = 0x00001000,
        TypeWfw                 = 0x00002000,
        TypeServerMfpn          = 0x00004000,
        TypeServerNT            = 0x00008000,
        TypePotentialBrowser    = 0x00010000,
        TypeBackupBrowser       = 0x00020000,
        TypeMasterBrowser       = 0x00040000,
        TypeDomainMaster        = 0x00080000,
        TypeServerOsf           = 0x00100000,
        TypeServerVms           = 0x00200000,
        TypeWindows             = 0x00400000,
        TypeDfs                 = 0x00800000,
        TypeClusterNT           = 0x01000000,

        //
        // Indicates server where the remote admin session is running.
        //  Do not add to default server mask.
        //
        TypeTerminalServer      = 0x02000000,
        TypeClusterVsNT         = 0x04000000,
        TypeDce                 = 0x10000000,

        TypeAlternateXPort      = 0x20000000, // Return list for alternate transport

        TypeLocalListOnly       = 0x40000000, // Return local list only
        TypeDomainEnum          = 0x80000000,
        TypeAll                 = 0xFFFFFFFF,
    }

    [Flags]
    public enum ServiceAccepts
    {
        ServiceStop = 1,
        ServicePreShutdown = 0x100,
    }

    public enum ServiceState
    {
        ServiceStopped = 1,
        ServiceStartPending = 2,
        ServiceStopPending = 3,
        ServiceRunning = 4,
        ServiceContinuePending = 5,
        ServicePausePending = 6,
        ServicePaused = 7,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SetPartitionInformation
    {
        public char PartitionType;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct SetPartitionInformationExtendedGpt
    {
        [FieldOffset(0)]
        public PartitionInformationStyle PartitionStyle;

        // GPT specific partition information
        [FieldOffset(8)]
        public PartitionInformationGpt GptPartitionInformation;
    }

    public enum StdHandle
    {
        InputHandle = -10,
        OutputHandle = -11,
        ErrorHandle = -12,
    }

    public enum SystemMetrics
    {
        ServerR2 = 89, /* Whether Windows Server 2003 is R2 */
    } 

    public enum WimCallbackMessage
    {
        WimMsg = 0x00009476 + 0,
        WimMsgText = 0x00009476 + 1,
        WimMsgProgress = 0x00009476 + 2,
        WimMsgProcess = 0x00009476 + 3,
        WimMsgScanning = 0x00009476 + 4,
        WimMsgSetRange = 0x00009476 + 5,
        WimMsgSetPosition = 0x00009476 + 6,
        WimMsgStepIt = 0x00009476 + 7,
        WimMsgCompress = 0x00009476 + 8,
        WimMsgError = 0x00009476 + 9,
        WimMsgAlignment = 0x00009476 + 10,
        WimMsgRetry = 0x00009476 + 11,
        WimMsgSplit = 0x00009476 + 12,
        WimMsgFileInfo = 0x00009476 + 13,
        WimMsgInfo = 0x00009476 + 14,
        WimMsgWarning = 0x00009476 + 15,
        WimMsgCheckProcess = 0x00009476 + 16,
        WimMsgWarningObjectId = 0x00009476 + 17,
        WimMsgStaleMountDir = 0x00009476 + 18,
        WimMsgStaleMountFile = 0x00009476 + 19,
        WimMsgMountCleanupProgress = 0x00009476 + 20,
        WimMsgCleanupScanningDrive = 0x00009476 + 21,
        WimMsgImageAlreadyMounted = 0x00009476 + 22,
        WimMsgCleanUpUnmountingImage = 0x00009476 + 23,
        WimMsgQueryAbort = 0x00009476 + 24,
        WimMsgIORangeStartRequestLoop = 0x00009476 + 25,
        WimMsgIORangeEndRequestLoop = 0x00009476 + 26,
        WimMsgIORangeRequest = 0x00009476 + 27,
        WimMsgIORangeRelease = 0x00009476 + 28,
        WimMsgVerifyProgress = 0x00009476 + 29,
        WimMsgCopyBuffer = 0x00009476 + 30,
        WimMsgMetadataExclude = 0x00009476 + 31,
        WimMsgGetApplyRoot = 0x00009476 + 32,
        WimMsgMdPad = 0x00009476 + 33,
        WimMsgStepName = 0x00009476 + 34,
        WimMsgPerFileCompress = 0x00009476 + 35,
        WimMsgJournalingEnabled = 0x00009476 + 36,
    };

    public enum WimCompress
    {
        None = 0,
        Xpress = 1,
        Lzx = 2,
        Lzms = 3,
    }

    [Flags]
    public enum WimCreationDispositions
    {
        WimCreateNew = 0x1,
        WimCreateAlways = 0x2,
        WimOpenExisting = 0x3,
        WimOpenAlways = 0x4,
    }

    [Flags]
    public enum WimDesiredAccess : uint
    {
        WimGenericRead = 0x80000000,
        WimGenericWrite = 0x40000000,
        WimGenericMount = 0x20000000,
    }

    [Flags]
    public enum WimImageFlags
    {
        WimFlagNone = 0,
        WimFlagVerify = 0x00000002,
        WimFlagIndex = 0x00000004,
        WimFlagNoApply = 0x00000008,
        WimFlagNoDirAcl = 0x00000010,
        WimFlagNoFileAcl = 0x00000020,
        WimFlagShareWrite = 0x00000040,
        WimFlagFileInfo = 0x00000080,
        WimFlagMountReadOnly = 0x00000200,
        WimFlagMountFast = 0x00000400,
        WimFlagMountLegacy = 0x00000800,
        WimFlagWimBoot = 0x00002000,
        WimFlagApplyCompact = 0x00004000,
    }
    [GeneratedCode("Manually", "N/A")]
    public enum WindowsServiceStartType
    {
        SERVICE_BOOT_START   = 0, // (0x00000000)  // A device driver started by the system loader. This value is valid only for driver services.
        SERVICE_SYSTEM_START = 1, // (0x00000001)  // A device driver started by the IoInitSystem function. This value is valid only for driver services.
        SERVICE_AUTO_START   = 2, // (0x00000002)  
        SERVICE_DEMAND_START = 3, // (0x00000003)
        SERVICE_DISABLED     = 4, // (0x00000004)
    }
}
