/*
 * Models one Linux whole-disk block device: it sorts sysfs block names into DiskType values, finds
 * each device's bus transport through lsscsi, and fills in geometry, identity and the disk label.
 * UpdateLinuxDiskFromSysFs takes a sysfs entry and builds the /dev path from it. It then queries
 * ATA identity and HDIO geometry through raw libc open/ioctl/close calls, and reads the on-disk
 * label only for fixed media that has a capacity. The disk type, which is set once in the
 * constructor, drives PartitionStyle; for most types a label read from the disk overrides the
 * per-type fallback. Partitions live in a lock-guarded list that callers only ever receive as
 * copies.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Mono.Unix;

using Replay.Common.Contracts.Utilities.ProcessRunner;
using Replay.Common.Contracts.Utilities.StatusWriter;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Implementation.Storage.DiskLabel;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Utilities.ProcessRunner;
using Replay.Common.Implementation.Utilities.StatusWriter;
using Replay.Common.Implementation.Storage;
using Replay.Logging;
using System.Text;

namespace Replay.Common.Implementation.Win32Api
{
    public class LinuxDisk : LinuxBlockDevice
    {
        #region Constants

        /// <summary>
        /// Request codes for the two ioctl bindings below; HDIO_GETGEO fills a HardDriveGeo and
        /// HDIO_GETIDENTITY fills a HardDriveIdentity.
        /// </summary>
        private const int HDIO_GETGEO = 0x0301;
        private const int HDIO_GETIDENTITY = 0x030d;
        /*
        * OPEN Flags
        */
        private const int O_RDONLY = 0x00;
        /* Need nonblocking O_NDELAY for removable. */
        private const int O_NONBLOCK = 0x800;

        internal const string DiskPathPrefix = "PhysicalDrive";
        internal const string DiskPathTemplate = "\\\\.\\PhysicalDrive{0}";
        #endregion // Constants

        /*! FIELDS !*/

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private static readonly IProcessRunnerFactory _processRunnerFactory = new ProcessRunnerFactory();

        private static readonly IStatusWriterFactory _statusWriterFactory = new StatusWriterFactory();

        // Use these to detect virtual devices if something goes wrong with virtualization protection driver.
        // There no such driver on Linux but our custom one used to select devices for protection on Linux.
        private static string[] _defaultUnsupportedDevices = { "loop", "ram", "zram", "sr", "fd", "nbd", "sbd" };

        /// <summary>
        /// Runs once, during static initialization. C# runs static field initializers in textual
        /// order, so _logger and _defaultUnsupportedDevices are already set when
        /// GetUnsupportedDevices reads them. Moving this field above either of them would hand it a
        /// null logger or a null default list.
        /// </summary>
        private static string[] _unsupportedDevices = GetUnsupportedDevices();

        /// <summary>
        /// The result of GetDiskType, fixed per instance through the constructor. PartitionStyle
        /// maps each value to a partition style. Unsupported is the first member, so it is also the
        /// default value of the enum.
        /// </summary>
        public enum DiskType
        {
            Unsupported,
            General,
            Sd,
            Xvd,
            Lvm,
            LvmDisk,
            Raid,
            RaidDisk,
            FsData,
            BiosRaid,
            BiosRaidDisk,
            PhysicalRaid,
            DmCrypt,
        }

        /*! END FIELDS !*/

        private readonly List<LinuxPartition> _partitions = new List<LinuxPartition>();

        /// <summary>
        /// Guards every read and write of _partitions. The getter, the setter and AddPartition all
        /// take it.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Written only by the constructor. It selects the branch taken in PartitionStyle.
        /// </summary>
        private DiskType _diskType;

        private HardDriveIdentity _hdIdentity;

        /// <summary>
        /// The type passed in normally comes from GetDiskType. It cannot change afterwards, so a
        /// disk that is reclassified needs a new instance.
        /// </summary>
        internal LinuxDisk(DiskType diskType)
        {
            _diskType = diskType;
        }

        /* interface for identity info for HardDisk */
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HardDriveIdentity
        {
            /* 0 */
            public ushort config; /* lots of obsolete bit flags */
            public ushort cyls; /* Obsolete, "physical" cyls */
            public ushort reserved2; /* reserved (word 2) */
            public ushort heads; /* Obsolete, "physical" heads */
            public ushort track_bytes; /* unformatted bytes per track */
            public ushort sector_bytes; /* unformatted bytes per sector */
            public ushort sectors; /* Obsolete, "physical" sectors per track */
            public ushort vendor0; /* vendor unique */
            public ushort vendor1; /* vendor unique */
            public ushort vendor2; /* Retired vendor unique */
            /// <summary>
            /// Each char is marshaled as one byte (U1), so these 20 chars fill exactly ten 16-bit
            /// identify words, 10 through 19. The next field therefore lands on word 20, as its
            /// comment says.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20, ArraySubType = UnmanagedType.U1)]
            public char[] serialNumber; /* 0 = not_specified */

            /* 20 */
            public ushort buf_type;
            public ushort buf_size; /* 512 byte increments;
                                                0 = not_specified */
            public ushort ecc_bytes; /* for r/w long cmds; 0 = not_specified */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U1)]
            public char[] firmware_rev; /* 0 = not_specified */

            /* 27 */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40, ArraySubType = UnmanagedType.U1)]
            public char[] model; /* 0 = not_specified */

            /* 47 */
            public byte max_multsect; /* 0=not_implemented */
            public byte vendor3; /* vendor unique */

            /* 48 */
            public ushort dword_io; /* 0=not_implemented; 1=implemented */

            /* 49 */
            public byte vendor4; /* vendor unique */
            public byte capability;
                    /* (upper byte of word 49)
					 *  3: IORDYsup
					 *  2: IORDYsw
					 *  1: LBA
					 *  0: DMA
                    */
                    public ushort reserved50; /* reserved (word 50) */

            /* 51 */
            public byte vendor5; /* vendor unique */
            public byte tPIO; /* 0=slow, 1=medium, 2=fast */
            public byte vendor6; /* vendor unique */
            public byte tDMA; /* 0=slow, 1=medium, 2=fast */

            /* 53 */
            public ushort field_valid; /* (word 53)
					 * 2: ultra_ok word 88
					 * 1: eide_ok words 64-70
					 * 0: cur_ok words 54-58
					 */
                    public ushort cur_cyls; /* Obsolete, logical cylinders */
            public ushort cur_heads; /* Obsolete, l heads */
            public ushort cur_sectors; /* Obsolete, l sectors per track */
            public ushort cur_capacity0; /* Obsolete, l total sectors on drive */
            public ushort cur_capacity1; /* Obsolete, (2 words, misaligned int)     */
            public byte multisect; /* current multiple sector count */
            public byte multisect_valid; /* when (bit0==1) multsect is ok */
            /// <summary>
            /// Pack = 1 stops the marshaler from padding before this 32-bit field, so it stays at
            /// words 60-61. Every later field likewise keeps the word offset given in its comment.
            /// </summary>
            public uint  lba_capacity; /* Obsolete, total number of sectors */
            public ushort dma_1word; /* Obsolete, single-word dma info */
            public ushort dma_mword; /* multiple-word dma info */

            /* 64 */
            public ushort eide_pio_modes; /* bits 0:mode3 1:mode4 */
            public ushort eide_dma_min; /* min mword dma cycle time (ns) */
            public ushort eide_dma_time; /* recommended mword dma cycle time (ns) */
            public ushort eide_pio; /* min cycle time (ns), no IORDY */
            public ushort eide_pio_iordy; /* min cycle time (ns), with IORDY */

            /* 69 */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U2)]
            public ushort[] words69_70;

            /* HDIO_GET_IDENTITY currently returns only words 0 through 70 */
            /* 71 */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U2)]
            public ushort[] words71_74;
            public ushort queue_depth; /* 0..15 */

            /* Serial ATA */

            /* 76 */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U2)]
            public ushort[] words76_79;
            public ushort major_rev_num; /* Major rev number, 0x0000/0xffff */
            public ushort minor_rev_num; /* Minor rev number, 0x0000/0xffff */
            public ushort command_set_1; /* bits 0:Smart 1:Sec 2:Remov 3:PwrMgmt 4:Packet 5:WriteCache 6:Look-ahead */

            /* 83-84 */
            public ushort command_set_2; /* bits 14:Smart Enabled 13:0 zero */

            /* 85-87 */
            public ushort cfsse; /* command set-feature supported extensions */
            public ushort cfs_enable_1; /* command set-feature enabled */

            /* 88 */
            public ushort cfs_enable_2; /* command set-feature enabled */
            public ushort csf_default; /* command set-feature default */

            /* UDMA Modes */
            public ushort dma_ultra;
            public ushort trseuc; /* time required for security erase unit completion */
            public ushort trsEuc; /* time required for enhanced erase unit completion */
            public ushort CurAPMvalues; /* current APM values */
            public ushort mprc; /* master password revision code */
            public ushort hw_config; /* hardware config */

            /* 94 */
            public ushort acoustic;
            public ushort msrqs; /* minimum number of sectors in XFER_SEC command */
            public ushort sxfert; /* time required for SET FEATURE XFER command */
            public ushort sal; /* time required for SECURITY ERASE command */
            public uint spg; /* SETPOWERMODE/GETPOWERMODE */

            /* 100 */
            public ulong lba_capacity_2;
            /* 104 */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22, ArraySubType = UnmanagedType.U2)]
            public ushort[] words104_125;
            public ushort last_lun; /* 0xffff if not supported */
            public ushort word127;
                     /* SEE: ACS-3 r3.1 */
            public ushort dlf; /* device lifetime */
            public ushort csfo; /* Current setttings For features this device supports */

            /* 130 */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26, ArraySubType = UnmanagedType.U2)]
            public ushort[] words130_155;
            public ushort word156;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3, ArraySubType = UnmanagedType.U2)]
            public ushort[] words157_159;
            public ushort cfa_power;

            /* 161 */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15, ArraySubType = UnmanagedType.U2)]
            public ushort[] words161_175;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30, ArraySubType = UnmanagedType.U2)]
            public ushort[] words176_205;

            /* 206 */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 49, ArraySubType = UnmanagedType.U2)]
            public ushort[] words206_254;
            public ushort integrity_word;

            /// <summary>
            /// Allocates every ByValArray field at exactly its SizeConst length. The struct then
            /// marshals to its full native size for the ref ioctl call. It also means a caller gets
            /// non-null arrays even when open or the ioctl fails and the struct comes back zeroed.
            /// </summary>
            public static HardDriveIdentity Create()
            {
                return new HardDriveIdentity
                {
                    serialNumber = new char[20],
                    firmware_rev = new char[8],
                    model = new char[40],
                    words69_70 = new ushort[2],
                    words71_74 = new ushort[4],
                    words76_79 = new ushort[4],
                    words104_125 = new ushort[22],
                    words130_155 = new ushort[26],
                    words157_159 = new ushort[3],
                    words161_175 = new ushort[15],
                    words176_205 = new ushort[30],
                    words206_254 = new ushort[49]
                };
            }
        }

        /// <summary>
        /// Both this and the next declaration bind the same libc ioctl symbol, each with a
        /// different ref struct type. SetLastError keeps errno available through
        /// Marshal.GetLastWin32Error after a non-zero return.
        /// </summary>
        [DllImport("libc", EntryPoint = "ioctl", SetLastError = true)]
        private static extern int LinuxGetHardDriveGeometry(int fd, int request, ref HardDriveGeo rec);

        [DllImport("libc", EntryPoint = "ioctl", SetLastError = true)]
        private static extern int LinuxGetHardDriveIdentity(int fd, int request, ref HardDriveIdentity identity);

        /// <summary>
        /// The path is marshaled as an ANSI C string. The return value is a file descriptor, or -1
        /// on failure, which is the value the callers test.
        /// </summary>
        [DllImport("libc", EntryPoint = "open", SetLastError = true)]
        // flags is a bitmask
        private static extern int open([MarshalAs(UnmanagedType.LPStr)] string path, int flags);

        [DllImport("libc", EntryPoint = "close", SetLastError = true)]
        private static extern int close(int fd);
        
        /// <summary>
        /// Checks run in a fixed priority order, and the first match wins. First come the
        /// unsupported-name prefixes, then membership of "/dev/"+name in the LVM, BIOS-RAID and
        /// RAID maps (member disks), then dm/md/cciss prefixes, the physical-RAID sysfs check, xvd,
        /// membership in allDevices, and finally sd. Example: "sdb" listed only in allDevices, with
        /// no /sys/block/sdb/md/level file, becomes FsData rather than Sd. "zram0" matches the
        /// "zram" prefix and becomes Unsupported.
        /// </summary>
        public static DiskType GetDiskType(
            string name, 
            Dictionary<string, string> allDevices,
            Dictionary<string, string> lvmDevices,
            Dictionary<string, string> raidDevices,
            Dictionary<string, string> biosRaidDevices
        )
        {
            //if filename starts with one of unsupported device then mark this virtual disk as unsupported
            if (_unsupportedDevices.Any(unsupportedDevice => name.StartsWith(unsupportedDevice, StringComparison.Ordinal)))
            {
                return DiskType.Unsupported;
            }

            // The fallback when nothing below matches, for example a name starting "nvme" that is
            // in none of the maps.
            var diskType = DiskType.General;

            string devicePath;
            if (lvmDevices.TryGetValue("/dev/" + name, out devicePath))
            {
                diskType = DiskType.LvmDisk;
            }
            else if (biosRaidDevices.TryGetValue("/dev/" + name, out devicePath))
            {
                diskType = DiskType.BiosRaidDisk;
            }
            else if (raidDevices.TryGetValue("/dev/" + name, out devicePath))
            {
                diskType = DiskType.RaidDisk;
            }
            else if (name.StartsWith("dm", StringComparison.Ordinal))
            {
                // Stays empty when /sys/block/<name>/dm or its uuid file is missing. Neither
                // substring test then matches, and the device falls through to the Lvm branch.
                var uuid = string.Empty;
                //Get UUID for block device to know whether it is LVM or dmCrypt
                var dmname = string.Format("/sys/block/{0}/dm", name);
                if (Directory.Exists(dmname))
                {
                    if (File.Exists(Path.Combine(dmname, "uuid")))
                    {
                        uuid = SysFs.GetAttributeValue(dmname, "uuid").Trim();
                    }
                }

                if (uuid.Contains("LVM"))
                {
                    diskType = DiskType.Lvm;
                }
                else if (uuid.Contains("CRYPT"))
                {
                    diskType = DiskType.DmCrypt;
                }
                else
                {
                    // Other dm devices are treated as LVM
                    diskType = DiskType.Lvm;
                    _logger.Trace("Unknown UUID format '{0}' of dm-device detected. Assuming, this is LVM device.", uuid);
                }

            }
            else if (name.StartsWith("md", StringComparison.Ordinal))
            {
                diskType = DiskType.Raid;
            }
            else if (name.StartsWith("cciss", StringComparison.Ordinal))
            {
                diskType = DiskType.BiosRaid;
            }
            else if (IsDevicePhysicalRaid("/dev/" + name))
            {
                diskType = DiskType.PhysicalRaid;
            }
            else if (name.StartsWith("xvd", StringComparison.Ordinal))
            {
                diskType = DiskType.Xvd;
            }
            else if (allDevices.TryGetValue("/dev/" + name, out devicePath))
            {
                diskType = DiskType.FsData;
            }
            else if (name.StartsWith("sd", StringComparison.Ordinal))
            {
                diskType = DiskType.Sd;
            }

            _logger.Trace("Got disk type of '{0}', type = '{1}'", name, diskType.ToString());
            return diskType;
        }

        public static bool IsDeviceRaid(string devicePath)
        {
            // True for /dev/md* paths, or for sd devices whose sysfs directory has md/level.
            return IsDeviceVirtualRaid(devicePath) || IsDevicePhysicalRaid(devicePath);
        }

        public static bool IsDeviceVirtualRaid(string devicePath)
        {
            return devicePath.StartsWith("/dev/md", StringComparison.Ordinal);
        }

        public static bool IsDevicePhysicalRaid(string devicePath)
        {
            // Maps the device node to its sysfs directory, e.g. "/dev/sdb" becomes
            // "/sys/block/sdb". Replace rewrites every "/dev/" occurrence, not only the leading
            // one.
            return IsSysDevicePhysicalRaid(devicePath.Replace("/dev/", "/sys/block/"));
        }

        public static bool IsSysDevicePhysicalRaid(string sysPath)
        {
            // Both conditions must hold: the path must be an sd device under /sys/block, and the
            // md/level attribute file must exist in it. Names such as "/sys/block/md0" fail the
            // prefix test before any file check.
            return sysPath.StartsWith("/sys/block/sd", StringComparison.Ordinal) &&
                File.Exists(Path.Combine(sysPath, "md/level"));
        }

        public static bool IsDeviceLvm(string devicePath)
        {
            // Both device-mapper node forms count, so "/dev/dm-0" and "/dev/mapper/vg-root" are
            // both treated as LVM.
            return devicePath.StartsWith("/dev/dm", StringComparison.Ordinal)
                || devicePath.StartsWith("/dev/mapper", StringComparison.Ordinal);
        }

        public static bool IsDeviceVd(string devicePath)
        {
            return devicePath.StartsWith("/dev/vd", StringComparison.Ordinal);
        }

        public static bool IsDeviceXvd(string devicePath)
        {
            return devicePath.StartsWith("/dev/xvd", StringComparison.Ordinal);
        }

        /// <summary>
        /// Matches prefixes of the transport column from "lsscsi -t", case-sensitively and in this
        /// order. Anything else, including an empty string, gives Unknown. "sata" does not start
        /// with "ata", so SATA and ATA do not collide.
        /// </summary>
        public static Contracts.Metadata.Storage.StorageBusType GetDeviceStorageBusType(string deviceTransport)
        {
            if (deviceTransport.StartsWith("ata", StringComparison.Ordinal))
            {
                return Contracts.Metadata.Storage.StorageBusType.Ata;
            }
            if (deviceTransport.StartsWith("sata", StringComparison.Ordinal))
            {
                return Contracts.Metadata.Storage.StorageBusType.Sata;
            }
            if (deviceTransport.StartsWith("spi", StringComparison.Ordinal))
            {
                return Contracts.Metadata.Storage.StorageBusType.Scsi;
            }
            if (deviceTransport.StartsWith("iqn", StringComparison.Ordinal))
            {
                return Contracts.Metadata.Storage.StorageBusType.Iscsi;
            }
            if (deviceTransport.StartsWith("sas", StringComparison.Ordinal))
            {
                return Contracts.Metadata.Storage.StorageBusType.Sas;
            }
            if (deviceTransport.StartsWith("usb", StringComparison.Ordinal))
            {
                return Contracts.Metadata.Storage.StorageBusType.Usb;
            }
            if (deviceTransport.StartsWith("sbp", StringComparison.Ordinal))
            {
                return Contracts.Metadata.Storage.StorageBusType.Type1394;
            }
            if (deviceTransport.StartsWith("fc", StringComparison.Ordinal))
            {
                return Contracts.Metadata.Storage.StorageBusType.Fibre;
            }

            return Contracts.Metadata.Storage.StorageBusType.Unknown;
        }

        /// <summary>
        /// Virtual-device paths return Virtual before any lsscsi work. When no transport map is
        /// supplied, every call runs lsscsi again, so code that classifies many devices should
        /// build the map once with GetAllDevicesTransport and pass it in.
        /// </summary>
        public static Contracts.Metadata.Storage.StorageBusType GetDeviceControllerBusType(string devicePath, Dictionary<string, string> allDevicesTransport = null)
        {
            if (IsDeviceVirtualRaid(devicePath) || IsDeviceLvm(devicePath) || IsDeviceVd(devicePath) || IsDeviceXvd(devicePath))
            {
                return Contracts.Metadata.Storage.StorageBusType.Virtual;
            }

            if (allDevicesTransport == null)
            {
                allDevicesTransport = GetAllDevicesTransport();
            }

            string deviceTransport = "";
            // The lookup needs the exact device path that lsscsi printed in its fourth column,
            // e.g. "/dev/sda". Any other spelling of the path falls through to Unknown.
            if (allDevicesTransport.TryGetValue(devicePath, out deviceTransport))
            {
                return GetDeviceStorageBusType(deviceTransport);
            }

            return Contracts.Metadata.Storage.StorageBusType.Unknown;
        }

        public static Dictionary<string, string> GetAllDevicesTransport()
        {
            var allDevTransport = new Dictionary<string, string>();
            try
            {
                string stdout = null;
                string stderr = null;

                // Runs "lsscsi -t" with a five-second timeout. Every failure path below returns
                // the dictionary as it stands, which is empty or partly filled, so callers never
                // get null.
                var retCode = LinuxUtilities.ExecuteCommand(
                    "lsscsi",
                    "-t",
                    ref stdout,
                    ref stderr,
                    LinuxUtilities.FiveSecondsTimeout,
                    true);

                // Exit code 127 is the shell's "command not found" status. It is logged separately
                // from other non-zero exits.
                if (retCode == 127)
                {
                    _logger.Trace("Unable to execute binary 'lsscsi'. It's not installed.");
                    return allDevTransport;
                }

                if (retCode != 0)
                {
                    _logger.Trace("Failed to execute binary 'lsscsi'. Exit code '{0}'.", retCode);
                    return allDevTransport;
                }

                using (var reader = new StringReader(stdout))
                {
                    var line = reader.ReadLine();
                    // Reading stops at the first empty line or at the end of output. Any lines
                    // after a blank one are not parsed.
                    while (!string.IsNullOrEmpty(line))
                    {
                        // Example: the line "[0:0:0:0]  disk  sata:  /dev/sda" splits into four
                        // tokens. The dictionary gets map["/dev/sda"] = "sata:". Lines with fewer
                        // than four tokens are skipped. A repeated device path keeps the transport
                        // from its last line.
                        var tmp = line.Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                        if (tmp.Length >= 4)
                        {
                            allDevTransport[tmp[3]] = tmp[2];
                        }
                        line = reader.ReadLine();
                    }
                }
            }
            catch (Exception e)
            {
                _logger.TraceException(e, "Unable to parse lsscsi");
            }
            return allDevTransport;
        }

        public virtual List<LinuxPartition> Partitions
        {
            get
            {
                // The getter hands out a new list built under the lock. Callers can enumerate or
                // change it without holding the lock, and without affecting the disk's own list.
                lock (_lock)
                {
                    return _partitions.ToList();
                }
            }
            set
            {
                lock (_lock)
                {
                    // Clear and AddRange run under one lock, so no reader ever sees a
                    // half-replaced list.
                    _partitions.Clear();
                    _partitions.AddRange(value);
                }
            }
        }

        public virtual string DiskName
        {
            get
            {
                // Builds a name from DriveNumber alone. DriveNumber 2 gives \\.\PhysicalDrive2,
                // whatever the Linux device name is.
                return string.Format(CultureInfo.InvariantCulture, DiskPathTemplate, DriveNumber);
            }
        }

        public virtual int DriveNumber { get; set; }

        internal HardDriveIdentity DiskIdentity
        {
            get { return _hdIdentity; }
            set { _hdIdentity = value; }
        }

        public virtual IDiskLabel DiskLabel { get; protected set; }

        public virtual PartitionStyle PartitionStyle
        {
            get
            {
                // For the first group, a label read from disk takes precedence. Only when
                // DiskLabel is null does the style come from the disk type. Example: an Sd disk
                // with no readable label reports GPT, while a General disk with no label reports
                // Unknown.
                switch (_diskType)
                {
                    case DiskType.General:
                    case DiskType.Sd:
                    case DiskType.Xvd:
                    case DiskType.Lvm:
                    case DiskType.Raid:
                    case DiskType.BiosRaid:
                    case DiskType.PhysicalRaid:
                        if (DiskLabel != null)
                        {
                            return DiskLabel.PartitionType;
                        }

                        if (_diskType == DiskType.Lvm)
                        {
                            return PartitionStyle.LVM;
                        }
                        if (_diskType == DiskType.Raid)
                        {
                            return PartitionStyle.RAID;
                        }
                        if (_diskType == DiskType.BiosRaid)
                        {
                            return PartitionStyle.BIOSRAID;
                        }
                        if (_diskType == DiskType.PhysicalRaid)
                        {
                            return PartitionStyle.PHYSICALRAID;
                        }
                        if (_diskType == DiskType.Sd || _diskType == DiskType.Xvd)
                        {
                            return PartitionStyle.GPT;
                        }

                        return PartitionStyle.Unknown;
                    case DiskType.LvmDisk:
                        return PartitionStyle.LVMDISK;
                    case DiskType.RaidDisk:
                        return PartitionStyle.RAIDDISK;
                    case DiskType.BiosRaidDisk:
                        return PartitionStyle.BIOSRAIDDISK;
                    // FsData disks report GPT without consulting DiskLabel.
                    case DiskType.FsData:
                        return PartitionStyle.GPT;
                    case DiskType.DmCrypt:
                        return PartitionStyle.DMCRYPT;
                    default:
                        return PartitionStyle.Unknown;
                }
            }
        }

        public virtual string Serial { get; set; }

        public virtual string Model { get; set; }

        public virtual string Vendor { get; set; }

        /// <summary>
        /// O_RDONLY is zero, so passing O_NONBLOCK alone opens the device read-only and without
        /// blocking. If the open, the ioctl or the P/Invoke itself fails, only a log entry results
        /// and the zeroed identity from Create is returned. The descriptor is closed in finally
        /// whenever the open succeeded.
        /// </summary>
        protected HardDriveIdentity GetHardDriveIdentity(string devicePath)
        {
            var identity = HardDriveIdentity.Create();
            int fd = -1;
            try
            {
                fd = open(devicePath, O_NONBLOCK);
                if (fd != -1)
                {
                    var ret = LinuxGetHardDriveIdentity(fd, HDIO_GETIDENTITY, ref identity);
                    if (ret != 0)
                    {
                        _logger.Trace("LinuxGetHardDriveIdentity return {0:X} for '{1}'", ret, devicePath);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.DebugException(ex, "Exception getting identity for '{0}'", devicePath);
            }
            finally
            {
                if (fd != -1)
                {
                    close(fd);
                }
            }

            return identity;
        }

        /// <summary>
        /// Returns false only when sysfs gives no valid device id. By then Name, DevicePath,
        /// DiskIdentity and SysPath are already updated, but Geometry and DiskLabel are left
        /// untouched.
        /// </summary>
        internal bool UpdateLinuxDiskFromSysFs(UnixFileSystemInfo ufse)
        {
            Name = ufse.Name;
            // Sysfs writes a "/" inside a block device name as "!". "cciss!c0d0", for example,
            // becomes "/dev/cciss/c0d0".
            DevicePath = "/dev/" + Name.Replace("!", "/");
            DiskIdentity = GetHardDriveIdentity(DevicePath);

            SysPath = ufse.FullName;

            DeviceId = LinuxDeviceId.FromSysFs(SysPath);
            if (!DeviceId.IsValid)
            {
                _logger.Error("Failed to get device id from sysfs for '{0}'.", DevicePath);
                return false;
            }
            _logger.Trace(
                "Getting LDI from syspath for disk '{0}', LDI.Major: {1}, LDI.Minor: {2}, SysPath: '{3}'",
                Name, DeviceId.Major, DeviceId.Minor, SysPath);

            // NOTE: SectorsPerTrack and "PartitionsPerDisk" could not be changed via SYSFS. 
            //       So we get it from HDIO directly here
            //       http://tldp.org/LDP/Linux-Filesystem-Hierarchy/html/sys.html

            DiskGeometryInfo disk_geometry = new DiskGeometryInfo();
            // Bytes per sector must be read before capacity, because GetCapacity takes it as an
            // argument.
            disk_geometry.BytesPerSector = GetBytesPerSector(SysPath);
            disk_geometry.Capacity = GetCapacity(SysPath, disk_geometry.BytesPerSector);

            // When the HDIO_GETGEO ioctl fails, the struct comes back zeroed, so sectors,
            // cylinders and heads all become 0 here.
            var hdGeo = GetHardDriveGeometry(DevicePath);
            disk_geometry.SectorsPerTrack = (uint)hdGeo.sectors;
            disk_geometry.Cylinders = hdGeo.cylinders;
            disk_geometry.TracksPerCylinder = hdGeo.heads;

            disk_geometry.MediaType = GetMediaType(SysPath);

            // Geometry is assigned before the label check so the test below reads the values just
            // computed. The label reader also receives the same bytes-per-sector value.
            Geometry = disk_geometry;

            if (Geometry.MediaType == Contracts.Win32Api.NativeTypes.MediaType.FixedMedia)
            {
                //Linux farm gotcha
                //For some reason some real device disks formated as regular block devices
                //So we need to treat such disk as physical drive
                if (Geometry.Capacity != 0)
                {
                    DiskLabel = new DiskLabelFactory(disk_geometry.BytesPerSector).GetLabel(DevicePath);
                }
            }

            return true;
        }

        /// <summary>
        /// Copies only DeviceFullPath from the partition onto the disk. A null partition leaves the
        /// disk unchanged.
        /// </summary>
        internal void UpdatePartitionInfo(LinuxPartition partition)
        {
            if (partition == null)
            {
                return;
            }

            DeviceFullPath = partition.DeviceFullPath;
        }

        /// <summary>
        /// Capacity is in bytes: dividing it by bytesPerSector gives sectors. The new values go
        /// into a local that is written back through the Geometry property.
        /// </summary>
        internal void RecalculateDiskGeometry(ulong capacity, uint bytesPerSector, uint sectorsPerTrack, uint tracksPerCylinder)
        {
            if (capacity * bytesPerSector * sectorsPerTrack * tracksPerCylinder == 0)
            {
                _logger.Trace(@"Error when recalculating DiskGeometry for device '{0}'. Zero values are not allowed.
 Got parameters: capacity = {1}, bytesPerSector= {2}, sectorsPerTrack ={3}, tracksPerCylinder= {4}",
                    DevicePath, capacity, bytesPerSector, sectorsPerTrack, tracksPerCylinder);
            }

            var geometry = Geometry;
            geometry.BytesPerSector = bytesPerSector;
            geometry.SectorsPerTrack = sectorsPerTrack;
            geometry.TracksPerCylinder = tracksPerCylinder;
            geometry.Capacity = capacity;
            geometry.TracksPerCylinder = tracksPerCylinder;
            // Integer division throughout. Example: 1,000,204,886,016 bytes / 512 = 1,953,525,168
            // sectors; / 63 = 31,008,336; / 255 = 121,601 cylinders, with the remainder dropped.
            geometry.Cylinders = geometry.Capacity / geometry.BytesPerSector
                / geometry.SectorsPerTrack / geometry.TracksPerCylinder;

            Geometry = geometry;
        }

        /* interface for HardDisk geometry */
        protected struct HardDriveGeo
        {
            /// <summary>
            /// Sequential default layout puts heads at offset 0, sectors at 1, cylinders at 2 and
            /// start at 8, after alignment padding. The ioctl fills the struct in place at those
            /// offsets.
            /// </summary>
            public byte heads;
            public byte sectors;
            public ushort cylinders;
            public ulong start;
        }

        /// <summary>
        /// Uses the same open, ioctl and close pattern as GetHardDriveIdentity. On any failure it
        /// returns an all-zero struct rather than throwing.
        /// </summary>
        protected static HardDriveGeo GetHardDriveGeometry(string devicePath)
        {
            var geo = new HardDriveGeo();
            int fd = -1;
            try
            {
                fd = open(devicePath, O_NONBLOCK);
                if (fd != -1)
                {
                    var ret = LinuxGetHardDriveGeometry(fd, HDIO_GETGEO, ref geo);
                    if (ret != 0)
                    {
                        _logger.Trace("LinuxGetHardDriveGeometry returned {0:X} for '{1}'", ret, devicePath);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.DebugException(ex, "Exception getting geometry for '{0}'", devicePath);
            }
            finally
            {
                if (fd != -1)
                {
                    close(fd);
                }
            }

            return geo;
        }

        /// <summary>
        /// Reads queue/logical_block_size under the device's sysfs directory. A 4Kn drive yields
        /// 4096. A missing file or a value that does not parse as an unsigned integer gives 512.
        /// </summary>
        public static uint GetBytesPerSector(string sysPath)
        {
            var queuePath = Path.Combine(sysPath, "queue");

            uint blockSize;
            if (File.Exists(Path.Combine(queuePath, "logical_block_size"))
                && uint.TryParse(SysFs.GetAttributeValue(queuePath, "logical_block_size"), out blockSize))
            {
                return blockSize;
            }

            _logger.Trace(
                "No '{0}' file with valid value in syspath of '{1}', returning default block size of {2}",
                "logical_block_size", sysPath, 512);
            return 512;
        }

        /// <summary>
        /// Reads the "unsupportedDevices" application setting. A null or empty value gives the
        /// built-in default list. Otherwise the value is split only on the exact two-character
        /// separator ", ", so "loop, ram,sr" yields "loop" and "ram,sr". Each entry is then used as
        /// a name prefix by GetDiskType.
        /// </summary>
        public static string[] GetUnsupportedDevices()
        {
            string unsupportedDevices = System.Configuration.ConfigurationManager.AppSettings["unsupportedDevices"];

            if (string.IsNullOrEmpty(unsupportedDevices))
            {
                _logger.Warn(
                    "Configuration Error: No value was specified in app.config for 'unsupportedDevices'.  The default value will be used instead.");

                return _defaultUnsupportedDevices;
            }
            else
            {
                _logger.Trace("unsupportedDevices = '{0}'", unsupportedDevices);
                return unsupportedDevices.Split(new [] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        
        /// <summary>
        /// Takes the same lock as the Partitions property, so adds never interleave with a replace
        /// or a snapshot.
        /// </summary>
        public void AddPartition(LinuxPartition part)
        {
            lock (_lock)
            {
                _partitions.Add(part);
            }
        }

        /// <summary>
        /// Builds a multi-line text dump of the disk's fields and geometry. The partitions are read
        /// through the Partitions getter, so the loop works on a snapshot and the lock is not held
        /// while each partition formats itself.
        /// </summary>
        public string GetDebugInfo()
        {
            var sb = new StringBuilder();

            sb.AppendLine("[LinuxDisk: ");
            sb.AppendFormat("\tName='{0}'\n", Name);
            sb.AppendFormat("\tDeviceId='{0}'\n", DeviceId);
            sb.AppendFormat("\tDevicePath='{0}'\n", DevicePath);
            sb.AppendFormat("\tDiskName='{0}'\n", DiskName);
            sb.AppendFormat("\tDriveNumber='{0}'\n", DriveNumber);
            sb.AppendFormat("\tModel='{0}'\n", Model);
            sb.AppendFormat("\tPartitionStyle='{0}'\n", PartitionStyle);
            sb.AppendFormat("\tSerial='{0}'\n", Serial);
            sb.AppendFormat("\tSysPath='{0}'\n", SysPath);
            sb.AppendFormat("\tVendor='{0}'\n", Vendor);

            sb.AppendFormat("\tGeometry='{0}'\n", Geometry.GetDebugInfo());

            sb.Append("\tPartitions:\n");
            foreach (var part in Partitions)
            {
                sb.AppendLine(part.GetDebugInfo());
            }

            return sb.ToString();
        }
    }
}
