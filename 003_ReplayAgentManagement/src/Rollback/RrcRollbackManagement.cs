/*
 * Makes a restored Linux system bootable after a rollback. FixBootable, run by the
 * RollbackFinished handler, resolves each mapped volume to a local device, registers root (plus
 * BTRFS subvolumes), pseudo filesystems, /boot, system mount points and /boot/efi with an
 * RrcFileSystemMounter, and mounts that tree. The mount-point-to-device dictionary built first is
 * extended by the BTRFS and /boot steps, then read when the restored fstab and mtab are rewritten.
 * Next it finds the GRUB target disks, edits boot loader configs and builds an option string for
 * grub_chroot.sh, which InstallGrub copies into the tree and runs under chroot.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Replay.Agent.Contracts.Rollback;
using Replay.Agent.Implementation.Rollback;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Raid;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Utilities;
using Replay.Common.Contracts.Utilities.ProcessRunner;
using Replay.Common.Contracts.Utilities.StatusWriter;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Common.Contracts.WmiApi.Environment;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Storage;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Utilities.ProcessRunner;
using Replay.Common.Implementation.Utilities.StatusWriter;
using Replay.Common.Implementation.Win32Api;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.Logging;

namespace Replay.Agent.Management.Rollback
{
    /// <summary> Serves to handle rollback requests on the Linux machines. </summary>
    public class RrcRollbackManagement : IRrcRollbackManagement, IManagementService
    {
        /// <summary> Used for logging. </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary> Elapsed time to generate the grub config file. </summary>
        private const int RunnerTimeout = 150000;

        /// <summary> File which is located in root directory and designed to describe disk subvolumes. </summary>
        private const string FstabPath = "/etc/fstab";
        /// <summary> File which is located in root directory and designed to describe mounted disk subvolumes. </summary>
        private const string MtabPath = "/etc/mtab";

        /// <summary> Characters allowed in values that are passed to the shell. </summary>
        private static readonly Regex SafeShellArgumentRegex = new Regex(@"^[A-Za-z0-9_.:+/=-]+$");

        /// <summary> Provides device-controller softwares. </summary>
        private readonly IBlockSnap _blksnap;
        /// <summary> Object which represents hardware machine information. </summary>
        private LinuxHardware _linuxHardware;
        /// <summary>
        /// Fills a CommonSummaryMetadata whose VirtualMachineType later selects the QemuKvm check,
        /// the lsscsi drive-number lookup and the VirtualBox-only EFI handling and script-failure
        /// tolerance.
        /// </summary>
        private readonly ICommonMetadataService _commonMetadataService;
        /// <summary>
        /// Receives every mapped device path together with the mounted tree root once the tree is
        /// mounted.
        /// </summary>
        private readonly IDriverMetadataManager _metadataManager;
        /// <summary>
        /// Supplies the LVM volume groups that are searched to turn an LVM boot device into its
        /// physical volumes.
        /// </summary>
        private readonly ILvmPartitionMetadataHelper _lvmHelper;
        /// <summary>
        /// Supplies RAID metadata read during fstab and mtab rewriting to decide whether a renamed
        /// /dev/md/ device gets the "_0" suffix.
        /// </summary>
        private readonly IRaidPartitionMetadataHelper _raidHelper;
        /// <summary>
        /// Computed once per instance. The same list drives both the system-mount-point loop in
        /// FixBootable and the collection of BTRFS subvolumes from other devices in
        /// AddRootWithSubfoldersToMounter.
        /// </summary>
        private readonly List<string> _systemMountPoints = LinuxPartition.GetListSystemMountPoints();

        /// <summary>
        /// Both factories are static, so all instances share them; each external command gets a
        /// status writer bound to this class's logger.
        /// </summary>
        private static readonly IProcessRunnerFactory _processRunnerFactory = new ProcessRunnerFactory();
        private static readonly IStatusWriterFactory _statusWriterFactory = new StatusWriterFactory();

        /// <summary> Creates a new instance of <see cref="RrcRollbackManagement"/> class. </summary>
        public RrcRollbackManagement(IStorageServiceFactory storageFactory,
                                     IRollbackService rollbackService,
                                     IBlockSnap blksnap,
                                     LinuxHardware linuxHardware,
                                     ICommonMetadataService commonMetadataService,
                                     IDriverMetadataManager metadataManager,
                                     ILvmPartitionMetadataHelper lvmHelper,
                                     IRaidPartitionMetadataHelper raidHelper)
        {
            _blksnap = blksnap;
            _linuxHardware = linuxHardware;
            _commonMetadataService = commonMetadataService;
            _metadataManager = metadataManager;
            _lvmHelper = lvmHelper;
            _raidHelper = raidHelper;

            // FixBootable runs synchronously inside the event raise, so any exception it throws
            // reaches the code that raised RollbackFinished.
            rollbackService.RollbackFinished += RollbackFinished;
        }

        /// <summary>
        /// Gets the device path for <see cref="VolumeName"/> object received as a parameter to the method.
        /// </summary>
        /// <param name="volume">The <see cref="VolumeName"/> object</param>
        /// <returns>The device path for received volume name.</returns>
        private string GetDevicePathForVolumeName(VolumeName volume)
        {
            // A volume that has no matching partition on this machine yields null, and callers
            // pass that null on, for example as a value in the volumes dictionary.
            LinuxPartition linuxPartition = _linuxHardware.GetPartitionForVolumeName(volume);

            if (linuxPartition == null)
                return null;

            return linuxPartition.DevicePath;
        }

        /// <summary>
        /// Builds the dictionary that FixBootable shares across its steps: the key is the mount
        /// point (the mapping's value) and the value is the local device path. For mappings {vol1:
        /// "/", vol2: "/boot"} the result is {"/": "/dev/sda2", "/boot": "/dev/sda1"} when those
        /// are the resolved partitions; a volume that cannot be resolved is stored with a null
        /// device.
        /// </summary>
        private Dictionary<string, string> CreateUuidDictionary(DriveLetterMappingDictionary sourceDictionary)
        {
            var result = new Dictionary<string, string>();

            foreach (KeyValuePair<VolumeName, string> pair in sourceDictionary)
            {
                string volumeDevice = GetDevicePathForVolumeName(pair.Key);
                // Dictionary.Add throws ArgumentException when two volumes carry the same mount
                // point, which aborts FixBootable before anything is mounted.
                result.Add(pair.Value, volumeDevice);
            }

            return result;
        }

        /// <summary>
        /// Fixes the boot.
        /// </summary>
        /// <param name="fixBootRequest">The fix boot request.</param>
        public void FixBootable(FixBootRequest fixBootRequest)
        {
            // these operations are needed to force kernel to forget disks with snapshots
            LinuxUtilities.DropKernelCaches();
            // Sleep(0) only gives up the rest of the current time slice; it adds no real delay
            // after the cache drop.
            Thread.Sleep(0);

            // invalidates hardware disk metadata with volumes
            _linuxHardware.RefreshDevices();

            // The service fills the object passed in rather than returning one; only
            // VirtualMachineType is read from it later.
            var commonMetadata = new CommonSummaryMetadata();
            _commonMetadataService.GetCommonSummaryMetadata(commonMetadata);

            // Read after RefreshDevices so the volume groups reflect the current disks; used only
            // when the boot device turns out to be LVM.
            LvmMetadata lvmMetadata = _lvmHelper.GetLvmMetadata();

            _logger.Debug("Fix boot request:\r\n" +
                          " - root directory: {0},\r\n" +
                          " - OS family: {1},\r\n" +
                          " - Architecture: {2},\r\n" +
                          " - Boot volume: {3},\r\n" +
                          " - System volume: {4}\r\n" +
                          " - EFI boot: {5}\r\n" +
                          " - VM type: {6}\r\n",
                          fixBootRequest.WindowsPath,
                          fixBootRequest.OSVersion,
                          fixBootRequest.OSArchitecture,
                          fixBootRequest.BootVolume,
                          fixBootRequest.SystemVolume,
                          fixBootRequest.BiosType == BiosType.UnifiedExtensibleFirmwareInterface ? "yes" : "no",
                          commonMetadata.VirtualMachineType);

            // The mappings are formatted one per line as " - volume: 'mountpoint'" purely for the
            // debug log.
            var builder = new StringBuilder();
            foreach (KeyValuePair<VolumeName, string> pair in fixBootRequest.DriveMappings)
            {
                builder.Append(" - ").Append(pair.Key).Append(": '").Append(pair.Value).Append("'\r\n");
            }
            _logger.Debug("Drive mappings:\r\n{0}", builder);

            // This dictionary is later extended with /boot subvolumes, system mount points and
            // BTRFS subvolumes, and ModifyMountEntries reads it to rewrite fstab and mtab.
            Dictionary<string, string> volumes = CreateUuidDictionary(fixBootRequest.DriveMappings);

            // A request whose mappings lack a "/" mount point stops here with
            // ApplicationException, before any mounting starts.
            if (!volumes.ContainsKey("/"))
            {
                throw new ApplicationException("Error while Fixing boot. We have to have at least root volume");
            }

            bool rootOnBTRFS = false;
            // Everything up to the GRUB script run happens inside this using block, so the mounter
            // is disposed only after the script has finished or failed.
            using (var mounter = new RrcFileSystemMounter(_blksnap))
            {
                // The device mounted as "/" comes from SystemVolume, not from the "/" entry of the
                // volumes dictionary.
                string systemDevice = GetDevicePathForVolumeName(fixBootRequest.SystemVolume);
                string mountArgs = string.Empty;
                // When no file system information is found, mountArgs stays empty and root is not
                // treated as BTRFS, so it is registered as a plain mount.
                var systemFsInfo = FileSystemLinux.GetFileSystemInformation(systemDevice, true, false, true);
                if (systemFsInfo != null)
                {
                    FileSystemType systemFs = FileSystemTypeConverter.ToFileSystemType(systemFsInfo.FsType);
                    // This mountArgs value only feeds the non-BTRFS root pair; the variable is
                    // reassigned for /boot, subvolume and system mount points below.
                    mountArgs = LinuxUtilities.GetMountArgs(systemFs, false, systemDevice);
                    if (systemFs == FileSystemType.Btrfs)
                    {
                        rootOnBTRFS = true;
                        _logger.Debug("Root volume on BTRFS detected.");
                    }
                }

                // Maps a mount path to a BTRFS subvolume name for subvolumes that live on devices
                // other than root and sit under a system mount point. It stays empty unless root
                // is BTRFS, which makes the /boot and system-mount subvolume branches below
                // no-ops.
                var mountPathSubvolumeMap = new Dictionary<string, string>();
                //Add '/' root device to mounter
                if (rootOnBTRFS)
                {
                    // The restored fstab is read from a temporary mount of the root device before
                    // the tree exists, because the subvolume layout has to be known to build the
                    // mounter's pairs.
                    List<MntEntry> fstabEntries = GetMountEntriesFromRootBtrfs(systemDevice);
                    AddRootWithSubfoldersToMounter (systemDevice, mounter, mountPathSubvolumeMap, fstabEntries, volumes);
                }
                else{
                    // Non-BTRFS root: the whole system device becomes "/" with the options derived
                    // from its file system type.
                    mounter.AddPair(systemDevice, "/", mountArgs);
                }


                // bootDevice starts as the root device and is changed to the /boot device when one
                // is separate. It is the device GRUB is installed for.
                string bootDevice = systemDevice;
                // Process, device and sysfs views are bound into the tree so the tools run under
                // chroot by grub_chroot.sh can see the live kernel's devices.
                mounter.AddPair("none", "/proc", "-t proc");
                mounter.AddPair("/dev", "/dev", "-o bind");
                mounter.AddPair("/sys", "/sys", "-o bind");

                // /run is bound only when the restored OS is newer than SLES 11 and newer than the
                // CentOS 6 based family.
                if (!(fixBootRequest.OSVersion.IsSles11OrOlder() || fixBootRequest.OSVersion.IsCentos6BasedOrOlder()))
                {
                    // bind mount /run to the fs tree
                    mounter.AddPair("/run", "/run", "-o bind");
                }

                // A null BootVolume or one equal to SystemVolume leaves bootDevice as the root
                // device, so GRUB targets are derived from root.
                if (fixBootRequest.BootVolume != null && fixBootRequest.BootVolume != fixBootRequest.SystemVolume)
                {
                    // check if subvolume /boot mouted on device /boot before we try to bind mount /boot
                    bootDevice = GetDevicePathForVolumeName(fixBootRequest.BootVolume);
                    // FirstOrDefault on the dictionary yields the default pair (null key and
                    // value) when there is no "/boot" key, which the Equals check detects.
                    KeyValuePair<string, string> bootSubvolume = mountPathSubvolumeMap.FirstOrDefault(m => m.Key == "/boot");
                    if (!bootSubvolume.Equals(default(KeyValuePair<string, string>)))
                    {
                        mountArgs = LinuxUtilities.GetMountArgs(FileSystemType.Btrfs, false, bootDevice, bootSubvolume.Value);
                        mounter.AddPair(bootDevice, "/boot", mountArgs);
                    }
                    else
                    {
                        mounter.AddPair(bootDevice, "/boot");
                    }

                    // Mount additional subvolumes in /boot if there are any
                    foreach (var mountPointSubvolume in mountPathSubvolumeMap.Where(s => s.Key != "/boot" && s.Key.StartsWith("/boot", StringComparison.Ordinal)))
                    {
                        // Nested /boot subvolumes, for example a key "/boot/grub2/x86_64-efi", are
                        // mounted from the boot device with their own subvol option.
                        mountArgs = LinuxUtilities.GetMountArgs(FileSystemType.Btrfs, false, bootDevice, mountPointSubvolume.Value);
                        mounter.AddPair(bootDevice, mountPointSubvolume.Key, mountArgs);
                        // Add throws ArgumentException if that mount point is already in volumes;
                        // the exception is not caught here and leaves FixBootable.
                        volumes.Add(mountPointSubvolume.Key, bootDevice);
                    }
                }

                // Failures while adding system mount points are logged and swallowed, so the
                // restore continues with whatever pairs were added before the failure.
                try
                {
                    // _systemMountPoints contains points list of system folders, like /dev/pts /dev/shm etc.
                    foreach (string mount in _systemMountPoints)
                    {
                        // Looks for a mapped volume whose mount point equals this system mount
                        // point; the default pair means none is mapped and the point is skipped.
                        var mountVolume = fixBootRequest.DriveMappings.FirstOrDefault(x => x.Value == mount);
                        if (!mountVolume.Equals(default(KeyValuePair<VolumeName, string>)))
                        {
                            string volumeDevice = GetDevicePathForVolumeName(mountVolume.Key);

                            // Selects every collected subvolume whose mount path begins with this
                            // system mount point; when any exist they replace the plain
                            // whole-device mount.
                            var subvolumes = mountPathSubvolumeMap.Where(m => m.Key.StartsWith(mount, StringComparison.Ordinal)).ToList();
                            if (subvolumes.Any())
                            {
                                foreach (var subvolume in subvolumes)
                                {
                                    _logger.Debug("Mount point: {0}, subvolume: {1}, volume id: {2}, device path: {3}", subvolume.Key, subvolume.Value, mountVolume.Key, volumeDevice);
                                    mountArgs = LinuxUtilities.GetMountArgs(FileSystemType.Btrfs, false, volumeDevice, subvolume.Value);
                                    // Each subvolume is mounted from the mapped volume's device
                                    // with a subvol option, not from the root device.
                                    mounter.AddPair(volumeDevice, subvolume.Key, mountArgs);
                                    if (volumes.ContainsKey(subvolume.Key))
                                    {
                                        _logger.Trace("List of the root subvolumes already contains {0} - {1}. Replacing it with {2} - {1}.",
                                                      volumes[subvolume.Key],
                                                      subvolume.Key,
                                                      volumeDevice);
                                    }
                                    // The indexer overwrites instead of adding, so a mount point
                                    // already present (for example from the BTRFS root step) now
                                    // points to this device, as the trace log above records.
                                    volumes[subvolume.Key] = volumeDevice;
                                }
                            }
                            else
                            {
                                _logger.Debug("Mount point: {0}, volume id: {1}, device path: {2}", mountVolume.Value, mountVolume.Key, volumeDevice);
                                // Without subvolumes the whole mapped device is mounted at the
                                // system mount point with the mounter's default arguments.
                                mounter.AddPair(volumeDevice, mount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.ErrorException(ex, "Failed to add all system mountpoints to the mounter. Anyway continue and try to complete BMR.");
                }

                // Stays null unless a UEFI problem is detected; the InvalidOperationException
                // handler at the end uses it as the replacement message.
                string uefiBootProblemMessage = null;
                // Stays 0 unless a /boot/efi volume is mapped; it becomes the -n value in the EFI
                // option strings.
                int newBootPartitionNumber = 0;
                // The EFI checks only warn; they do not stop mounting or script preparation.
                if (fixBootRequest.BiosType == BiosType.UnifiedExtensibleFirmwareInterface)
                {
                    // check whether we're booted from legacy BIOS
                    if (!IsBootedOnEFI())
                    {
                        // uefiBootProblemMessage carries this message to the final InvalidOperationException
                        // handler, which rethrows it in place of the script error.
                        uefiBootProblemMessage = "Unable to make machine bootable with UEFI boot type when Linux Live DVD has been booted on the the Legasy BIOS. Please boot Live DVD in the UEFI mode and then perform rollback.";
                        _logger.Warn(uefiBootProblemMessage);
                    }

                    // mount boot/efi if BIOS type is UEFI
                    var efiMountVolume = fixBootRequest.DriveMappings.FirstOrDefault(x => x.Value == "/boot/efi");
                    if (!efiMountVolume.Equals(default(KeyValuePair<VolumeName, string>)))
                    {
                        string volumeDevice = GetDevicePathForVolumeName(efiMountVolume.Key);
                        _logger.Debug("UEFI boot volume: {0} - {1}\r\nUEFI volume device path: {2}", efiMountVolume.Key, efiMountVolume.Value, volumeDevice);
                        // Mounted with "-o flush". The partition number passed later as -n comes
                        // from the device's trailing digits: /dev/sda1 gives 1, /dev/vdb12 gives
                        // 12.
                        mounter.AddPair(volumeDevice, "/boot/efi", "-o flush");

                        //Grub2 installation
                        newBootPartitionNumber = Regex.Match(volumeDevice, @"\d+$").Value.ToInt32();
                    }
                    else
                    {
                        // Without a /boot/efi mapping nothing is mounted there; the script still
                        // runs, and if it fails its error is replaced by this message.
                        uefiBootProblemMessage = "UEFI boot type has been detected in the rollback request, but '/boot/efi' volume is not present in the drive mappings list. Machine will not be bootable.";
                        _logger.Warn(uefiBootProblemMessage);
                    }
                }

                // mount file system tree
                string tmpRootFolder = null;
                try
                {
                    _logger.Debug("Mounting filesystem tree.");
                    // MountFsTree returns the temporary folder that acts as the restored root;
                    // every later path is built by prefixing it.
                    tmpRootFolder = mounter.MountFsTree(); // perform mounting of fs volumes
                }
                catch (Exception ex)
                {
                    _logger.ErrorException(ex, "Failed to mount file system tree. GRUB will not be fixed and machine will not be bootable.");
                    // A mount failure is rethrown, so no config file is edited and the GRUB script
                    // is never run.
                    throw;
                }

                // Null when the request has no swap volume; ModifyMountEntries then keeps or
                // comments swap lines instead of running mkswap.
                string swapDevice = fixBootRequest.SwapVolume != null ? GetDevicePathForVolumeName(fixBootRequest.SwapVolume) : null;
                // Both fstab and mtab are rewritten through the same dictionary, but only fstab
                // receives the swap device.
                ModifyMountEntries(tmpRootFolder + FstabPath, volumes, swapDevice, fixBootRequest.OSVersion);

                string mtabLinkPath = tmpRootFolder + MtabPath;
                // The restored mtab is edited only when ReadLinkTarget reports back the same path,
                // so an mtab that resolves to another target is left alone.
                if (String.CompareOrdinal(mtabLinkPath, LinuxUtilities.ReadLinkTarget(mtabLinkPath)) == 0)
                    ModifyMountEntries(tmpRootFolder + MtabPath, volumes, null, fixBootRequest.OSVersion);

                foreach (KeyValuePair<VolumeName, string> pair in fixBootRequest.DriveMappings)
                {
                    // Every mapping is passed, including volumes whose device could not be
                    // resolved, in which case the path argument is null.
                    _metadataManager.AddDeviceAttachedMetadata(GetDevicePathForVolumeName(pair.Key), tmpRootFolder);
                }

                // fix boot
                IsOnXenOrKvmVirtIO(new[] { bootDevice, systemDevice }, commonMetadata);

                try
                {
                    const string defaultScriptPath = "/opt/apprecovery/scripts/";
                    // The app setting overrides the script folder; when it is absent the default
                    // folder is used. The script is read from this folder on the machine running
                    // the agent.
                    string scriptPath = ConfigurationManager.AppSettings["garnenorScriptsPath"];
                    scriptPath = scriptPath ?? defaultScriptPath;

                    const string defaultScriptName = "grub_chroot.sh";
                    // The script file name can be overridden the same way; InstallGrub copies this
                    // file into the mounted root before running it.
                    string scriptName = ConfigurationManager.AppSettings["rrcGrubRecoveryScriptName"];
                    scriptName = scriptName ?? defaultScriptName;

                    // Becomes true only for UEFI requests on a VirtualMachineType.VirtualBox
                    // guest; script failures are then logged instead of thrown.
                    bool ignoreScriptFailure = false;
                    bool isSoftwareRaid = false;
                    bool isRootOnSoftwareRaid = false;
                    // LVM detection for root here uses LinuxDisk.IsDeviceLvm, while ModifyGrubConf
                    // decides LVM from the "/dev/dm-" prefix alone.
                    bool rootOnLVM = LinuxDisk.IsDeviceLvm(systemDevice);
                    var raidMdRootMdadm = new List<string>();
                    // Stays null unless root is on LVM over software RAID and /boot is separate;
                    // it then holds the comma-joined mdadm UUIDs written into rd.md.uuid.
                    string mdDevMdadmArray = null;

                    // Collects the whole-disk devices GRUB should be installed to;
                    // GrubDisksToParam turns it into the -g value.
                    var grubDisks = new List<string>();

                    string parameters;
                    int hd;
                    int volume;

                    // Determine drive(s) where to try to install GRUB.
                    // BIOS
                    // RAID or LVM: the underlying devices of the boot partition are used for the GRUB installation.
                    // Physical drive: the disk of the boot partition is used for the GRUB installation.
                    // UEFI
                    // Physical drive: /boot/efi volume must be mounted and GRUB installation path is /boot/efi
                    if (ParsePhysicalDeviceName(bootDevice, out hd, out volume))
                    {
                        // The first run of non-digits trims a partition to its disk: "/dev/sda1"
                        // gives "/dev/sda", "/dev/xvdb2" gives "/dev/xvdb". The hd and volume
                        // outputs are not used in this branch.
                        grubDisks.Add(Regex.Match(bootDevice, @"\D+").Value);
                        _logger.Debug("Boot device '{0}' is located on the physical disk. Going to use '{1}' as device for grub installation.", bootDevice, grubDisks.FirstOrDefault());
                    }
                    else if (LinuxDisk.IsDeviceVirtualRaid(bootDevice))
                    {
                        //Get underlying RAID devices for link /dev/mdX installation grub to each of them
                        GetUnderlyingRAIDdevicesByMDdevMdName(bootDevice).ForEach(grubVolume => grubDisks.Add(Regex.Match(grubVolume, @"\D+").Value));

                        // Each RAID member partition is trimmed the same way, so members /dev/sda1
                        // and /dev/sdb1 give GRUB targets /dev/sda and /dev/sdb.
                        _logger.Debug("Boot device '{0}' is the software RAID partition. Going to use '{1}' as underlying device(s) of '{0}' for the GRUB installation.", bootDevice, string.Join(", ", grubDisks));
                        isSoftwareRaid = true;
                    }
                    // LVM device has to be determined after the RAID device because it could be "LVM on RAID" combination which has to be recognized as RAID device.
                    else if (LinuxDisk.IsDeviceLvm(bootDevice))
                    {
                        //Get underlying LVM devices for link /dev/dm-X installation grub - need to specify all physical disks for /dev/vgmobility/root device.
                        string bootDevFullPath = bootDevice;
                        // LVM metadata names logical volumes by /dev/mapper or alternate names, so
                        // a /dev/dm-N path must be converted before it can match.
                        if (bootDevFullPath.StartsWith("/dev/dm-", StringComparison.Ordinal))
                        {
                            // convert /dev/dm-X to correct path like /dev/mapper/vgmobility-root
                            bootDevFullPath = GetDevMapperNamebyDevDmName(bootDevFullPath);
                        }

                        // Check if bootDevFullPath is part of any volume group and get that group
                        PhysicalVolumeGroup bootGroup =
                            lvmMetadata.VolumeGroups.FirstOrDefault(
                                vg => vg.LogicalVolumes.Any(lv => String.CompareOrdinal(lv.DeviceName, bootDevFullPath) == 0
                                                        || String.CompareOrdinal(lv.DeviceAltName, bootDevFullPath) == 0));

                        // Get all physical volumes names (drives) that are part of the boot volume group
                        if (bootGroup != null)
                        {
                            // Every physical volume of the group is trimmed to its disk; a group
                            // whose PVs are themselves /dev/mdN devices yields "/dev/md" by the
                            // same non-digit rule.
                            foreach (PhysicalVolume physicalVolume in bootGroup.PhysicalVolumes)
                                grubDisks.Add(Regex.Match(physicalVolume.Device, @"\D+").Value);

                            _logger.Debug("Boot device '{0}' is the LVM. Going to use '{1}' as underlying device(s) of '{0}' for the GRUB installation.", bootDevFullPath, string.Join(", ", grubDisks));
                        }
                        else
                        {
                            _logger.Error("Failed to find volume group for boot LVM '{0}'. Going to use boot device name '{0}' as device for grub installation.", bootDevFullPath);
                            // Without a matching volume group the LVM device path itself becomes
                            // the GRUB target.
                            grubDisks.Add(bootDevFullPath);
                        }
                    }
                    else
                    {
                        // Covers devices that are neither sd/vd/xvd partitions, RAID nor LVM; the
                        // disk that owns the partition is used when the hardware list knows it.
                        LinuxPartition partitionForDevice = _linuxHardware.GetPartitionForDevice(bootDevice);
                        string pathPhysicalDisk = partitionForDevice != null && partitionForDevice.Disk != null && !string.IsNullOrEmpty(partitionForDevice.Disk.DevicePath) ? partitionForDevice.Disk.DevicePath : null;
                        if (pathPhysicalDisk == null)
                        {
                            pathPhysicalDisk = bootDevice;
                            _logger.Error("Failed to detect disk of the boot device '{0}'. Going to use boot device name '{0}' as device for grub installation.", bootDevice);
                        }
                        else
                        {
                            _logger.Debug("Boot device '{0}' is not a physical partition. Going to use '{1}' as device for grub installation.", bootDevice, pathPhysicalDisk);
                        }

                        grubDisks.Add(pathPhysicalDisk);
                    }

                    // Check if root volume is on RAID
                    if (bootDevice != systemDevice)
                    {
                        // Check if root device is software RAID
                        isRootOnSoftwareRaid = LinuxDisk.IsDeviceVirtualRaid(systemDevice);

                        // If the root volume is on LVM then detect the underlying RAID devices for that LVM.
                        // And after that detect mdadm UUID array assemby of those RAID devices.
                        if (rootOnLVM)
                        {
                            // Only reached when /boot is separate from root and root is on LVM:
                            // the volume group's physical volumes are listed, and those starting
                            // with /dev/md mark root as being on RAID.
                            _logger.Debug("Detected root volume on LVM.");

                            // Get underlying RAID devices for LVM volume group to detect mdadm UUID assembly
                            raidMdRootMdadm = GetUnderlyingDevicesForLVMVolumeGroup(GetLVMGroupByDevDmName(systemDevice)).Where(dev => dev.StartsWith("/dev/md")).ToList();
                            // For two underlying arrays /dev/md0 and /dev/md1 the result is their
                            // two mdadm UUIDs joined as "uuidA,uuidB".
                            if (raidMdRootMdadm.Any())
                            {
                                isRootOnSoftwareRaid = true;
                                var mdadmUUIDarray = new List<string>();
                                foreach (string rootRaidMdDevice in raidMdRootMdadm)
                                    mdadmUUIDarray.Add(GetMdadmUUIDBydevMdName(rootRaidMdDevice));
                                mdDevMdadmArray = string.Join(",", mdadmUUIDarray.ToArray());
                            }
                        }
                    }

                    if (fixBootRequest.BiosType == BiosType.UnifiedExtensibleFirmwareInterface)
                    {
                        // Every UEFI option string starts with " -e"; the per-OS cases append to
                        // it.
                        parameters = " -e";
                        // Computed before the switch so the Centos6-based case below can see it.
                        ignoreScriptFailure = commonMetadata.VirtualMachineType == VirtualMachineType.VirtualBox;
                        switch (fixBootRequest.OSVersion)
                        {
                            case OperatingSystemFamily.LinuxUbuntu:
                            case OperatingSystemFamily.LinuxUbuntu12:
                            case OperatingSystemFamily.LinuxUbuntu13:
                            case OperatingSystemFamily.LinuxUbuntu14:
                            case OperatingSystemFamily.LinuxUbuntu15:
                            case OperatingSystemFamily.LinuxUbuntu16:
                            case OperatingSystemFamily.LinuxUbuntu17:
                            case OperatingSystemFamily.LinuxUbuntu18:
                            case OperatingSystemFamily.LinuxUbuntu20:
                                // For grubDisks ["/dev/sda"] the LinuxUbuntu* cases build " -e -i
                                // -v grub -g /dev/sda -c -d ubuntu  -r update-initramfs -k".
                                parameters += string.Format(" -i -v {0} -g {1}", "grub", GrubDisksToParam(grubDisks));
                                parameters += string.Format(" -c -d {0} ", "ubuntu");
                                parameters += " -r update-initramfs -k";
                                break;
                            case OperatingSystemFamily.LinuxDebian:
                            case OperatingSystemFamily.LinuxDebian8:
                            case OperatingSystemFamily.LinuxDebian9:
                            case OperatingSystemFamily.LinuxDebian10:
                                parameters += string.Format(" -i -v {0} -g {1}", "grub", GrubDisksToParam(grubDisks));
                                // The LinuxDebian* cases differ from the LinuxUbuntu* ones only in
                                // the -d value.
                                parameters += string.Format(" -c -d {0} ", "debian");
                                parameters += " -r update-initramfs -k";
                                break;
                            case OperatingSystemFamily.LinuxCentos8:
                                {
                                    // With newBootPartitionNumber 1 this appends " -c -d centos -v
                                    // grub2 -m -f grubx64 -b "CentOS 8" -n 1 -r dracut", followed
                                    // by " -l".
                                    parameters += FixBootCentOS7Based(tmpRootFolder, "centos", "CentOS 8", newBootPartitionNumber, true);
                                    parameters += " -l";
                                    // Rewrites GRUB_CMDLINE_LINUX in the restored
                                    // /etc/default/grub before the script runs; disableUUID is
                                    // false, so GRUB_DISABLE_LINUX_UUID is left alone.
                                    PrepareEtcDefaultGrub(tmpRootFolder, false, rootOnLVM, mdDevMdadmArray);
                                    break;
                                }
                            case OperatingSystemFamily.LinuxRedhat8:
                                // The LinuxRedhat*, LinuxOracle* and LinuxScientific* cases pass
                                // "redhat" as the -d folder and differ only in the -b caption.
                                parameters += FixBootCentOS7Based(tmpRootFolder, "redhat", "Red Hat Enterprise Linux 8", newBootPartitionNumber, true);
                                parameters += " -l";
                                PrepareEtcDefaultGrub(tmpRootFolder, false, rootOnLVM, mdDevMdadmArray);
                                break;
                            case OperatingSystemFamily.LinuxOracle8:
                                parameters += FixBootCentOS7Based(tmpRootFolder, "redhat", "Oracle Linux 8", newBootPartitionNumber, true);
                                parameters += " -l";
                                PrepareEtcDefaultGrub(tmpRootFolder, false, rootOnLVM, mdDevMdadmArray);
                                break;
                            case OperatingSystemFamily.LinuxScientific8:
                                parameters += FixBootCentOS7Based(tmpRootFolder, "redhat", "Scientific Linux 8", newBootPartitionNumber, true);
                                parameters += " -l";
                                PrepareEtcDefaultGrub(tmpRootFolder, false, rootOnLVM, mdDevMdadmArray);
                                break;
                            case OperatingSystemFamily.LinuxCentos7:
                                {
                                    parameters += FixBootCentOS7Based(tmpRootFolder, "centos", "CentOS 7", newBootPartitionNumber, true);
                                    parameters += " -l";
                                    PrepareEtcDefaultGrub(tmpRootFolder, false, rootOnLVM, mdDevMdadmArray);
                                    break;
                                }
                            case OperatingSystemFamily.LinuxRedhat7:
                                parameters += FixBootCentOS7Based(tmpRootFolder, "redhat", "Red Hat Enterprise Linux 7", newBootPartitionNumber, true);
                                parameters += " -l";
                                PrepareEtcDefaultGrub(tmpRootFolder, false, rootOnLVM, mdDevMdadmArray);
                                break;
                            case OperatingSystemFamily.LinuxOracle7:
                                parameters += FixBootCentOS7Based(tmpRootFolder, "redhat", "Oracle Linux 7", newBootPartitionNumber, true);
                                parameters += " -l";
                                PrepareEtcDefaultGrub(tmpRootFolder, false, rootOnLVM, mdDevMdadmArray);
                                break;
                            case OperatingSystemFamily.LinuxScientific7:
                                parameters += FixBootCentOS7Based(tmpRootFolder, "redhat", "Scientific Linux 7", newBootPartitionNumber, true);
                                parameters += " -l";
                                PrepareEtcDefaultGrub(tmpRootFolder, false, rootOnLVM, mdDevMdadmArray);
                                break;
                            //RHEL/Centos 6.x
                            case OperatingSystemFamily.LinuxRedhat6:
                            case OperatingSystemFamily.LinuxCentos6:
                            case OperatingSystemFamily.LinuxOracle6:
                            case OperatingSystemFamily.LinuxScientific6:
                                // The Centos6-based UEFI path edits grub.conf with isEfi true, so
                                // the openSUSE menu.lst branch inside ModifyGrubConf does not
                                // apply.
                                ModifyGrubConf(tmpRootFolder, fixBootRequest.OSVersion, systemDevice, bootDevice, commonMetadata, null, true);
                                string osCaption;
                                // The caption is picked by probing release files in the restored
                                // tree, in the order oracle, centos, then a redhat-release
                                // containing "Scientific".
                                if (File.Exists(tmpRootFolder + "/etc/oracle-release"))
                                    osCaption = "Oracle Linux 6";
                                else if (File.Exists(tmpRootFolder + "/etc/centos-release"))
                                    osCaption = "CentOS 6";
                                else if ((File.Exists(tmpRootFolder + "/etc/redhat-release")) && File.ReadAllText(tmpRootFolder + "/etc/redhat-release").Contains("Scientific"))
                                    osCaption = "Scientific Linux 6";
                                else
                                    osCaption = "Red Hat Enterprise Linux 6";

                                // When ignoreScriptFailure is true the whole string, including the
                                // leading " -e", is replaced by empty, so a VirtualBox guest ends
                                // up with " -l", plus " -r dracut" for a RAID boot.
                                parameters = ignoreScriptFailure ? string.Empty :
                                       parameters + string.Format(" -m -f {0} -b \"{1}\" -n {2} -d {3}", "grub", osCaption, newBootPartitionNumber, "redhat");
                                parameters += " -l";
                                if (isSoftwareRaid)
                                    parameters += " -r dracut";
                                break;
                            //SuSE with ELILO boot loader
                            case OperatingSystemFamily.LinuxSles:
                            case OperatingSystemFamily.LinuxSles11:
                                // The LinuxSles and LinuxSles11 cases use the ELILO loader: root=
                                // lines in its config are rewritten instead of GRUB files.
                                ModifyEliloConf(tmpRootFolder, fixBootRequest.OSVersion, systemDevice);
                                parameters += string.Format(" -m -f {0} -b \"{1}\" -n {2} -d {3}", "elilo", "SuSE Linux Enterprise 11", newBootPartitionNumber, "SuSE");
                                if (isSoftwareRaid)
                                    parameters += " -r mkinitrd";
                                break;
                            case OperatingSystemFamily.LinuxSles12:
                            case OperatingSystemFamily.LinuxSled:
                            case OperatingSystemFamily.LinuxSles15:
                            case OperatingSystemFamily.LinuxSled15:
                            case OperatingSystemFamily.LinuxOpensuse:
                            case OperatingSystemFamily.LinuxOpensuse15:
                                var efiBootDirMask = string.Empty;
                                // The mask picks the vendor folder under /boot/efi/EFI: "sles*",
                                // "sled*" or "opensuse*".
                                if ((fixBootRequest.OSVersion == OperatingSystemFamily.LinuxSles12) || (fixBootRequest.OSVersion == OperatingSystemFamily.LinuxSles15))
                                    efiBootDirMask = "sles*";
                                else if ((fixBootRequest.OSVersion == OperatingSystemFamily.LinuxSled) || (fixBootRequest.OSVersion == OperatingSystemFamily.LinuxSled15))
                                    efiBootDirMask = "sled*";
                                else
                                    efiBootDirMask = "opensuse*";

                                // Directory.GetDirectories throws DirectoryNotFoundException when
                                // /boot/efi/EFI is missing; that is not an
                                // InvalidOperationException, so it bypasses the handler below.
                                string[] dirs = Directory.GetDirectories(tmpRootFolder + "/boot/efi/EFI/", efiBootDirMask);
                                if (dirs.Length == 0)
                                {
                                    string warning = "Fix boot failed. The directory with EFI boot loader '/boot/efi/EFI/" + efiBootDirMask + "' is not found. Machine will not be bootable.";
                                    _logger.Error(warning);
                                    throw new InvalidOperationException(warning);
                                }

                                // The first matching folder's name becomes the -d value, e.g.
                                // ".../boot/efi/EFI/sles" gives "sles".
                                var dirName = Path.GetFileName(dirs.First().TrimEnd(Path.DirectorySeparatorChar));
                                // With folder "sles" and partition 1 the result is " -e -i -r
                                // mkinitrd -c -d sles -v grub2 -m -f grubx64 -b "SuSE Linux
                                // Enterprise 12" -n 1"; callDracut is false.
                                parameters += " -i -r mkinitrd" + FixBootCentOS7Based(tmpRootFolder, dirName, "SuSE Linux Enterprise 12", newBootPartitionNumber, false);
                                break;
                            default:
                                // Unsupported OS families end in InvalidOperationException, which
                                // the handler below replaces with uefiBootProblemMessage when one
                                // was recorded.
                                string message = string.Format("EFI fix boot for {0} is not supported.", fixBootRequest.OSVersion);
                                _logger.Error(message);
                                throw new InvalidOperationException(message);
                        }
                    }
                    else // LegasyBiosType
                    {
                        // Modify grub.conf or menu.lst
                        ModifyGrubConf(tmpRootFolder, fixBootRequest.OSVersion, systemDevice, bootDevice, commonMetadata, swapDevice);

                        // If ParseDeviceName fails, both outputs end at 0, so the options fall
                        // back to hd 0 and partition 0.
                        int hdRootOrBootDevice;
                        int volumeRootOrBootDevice = 0;
                        if (ParseDeviceName(bootDevice, out hdRootOrBootDevice, out volumeRootOrBootDevice))
                        {
                            _logger.Debug("Boot device is '{0}'. HD id = {1}. Volume id = {2}", bootDevice, hdRootOrBootDevice, volumeRootOrBootDevice);
                        }
                        else
                        {
                            _logger.Error("Failed to parse boot device name '{0}'", bootDevice);
                        }


                        // Every legacy BIOS option string starts with " -i", replacing whatever
                        // the UEFI branch would have used.
                        parameters = " -i";
                        switch (fixBootRequest.OSVersion)
                        {
                            case OperatingSystemFamily.LinuxDebian:
                            case OperatingSystemFamily.LinuxDebian8:
                            case OperatingSystemFamily.LinuxDebian9:
                            case OperatingSystemFamily.LinuxDebian10:
                            case OperatingSystemFamily.LinuxUbuntu:
                            case OperatingSystemFamily.LinuxUbuntu12:
                            case OperatingSystemFamily.LinuxUbuntu13:
                            case OperatingSystemFamily.LinuxUbuntu14:
                            case OperatingSystemFamily.LinuxUbuntu15:
                            case OperatingSystemFamily.LinuxUbuntu16:
                            case OperatingSystemFamily.LinuxUbuntu17:
                            case OperatingSystemFamily.LinuxUbuntu18:
                            case OperatingSystemFamily.LinuxUbuntu20:
                                // For one disk /dev/sda the LinuxDebian* and LinuxUbuntu* cases
                                // yield " -i -v grub -g /dev/sda -r update-initramfs -k".
                                parameters += string.Format(" -v {0} -g {1} -r {2} -k", "grub", GrubDisksToParam(grubDisks), "update-initramfs");
                                break;
                            //RHEL, CentOS, Oracle, Scientific 7.x and 8.x OSes
                            case OperatingSystemFamily.LinuxCentos7:
                            case OperatingSystemFamily.LinuxRedhat7:
                            case OperatingSystemFamily.LinuxOracle7:
                            case OperatingSystemFamily.LinuxScientific7:
                            case OperatingSystemFamily.LinuxRedhat8:
                            case OperatingSystemFamily.LinuxCentos8:
                            case OperatingSystemFamily.LinuxOracle8:
                            case OperatingSystemFamily.LinuxScientific8:
                                // The 7.x and 8.x families use the grub2 folder with dracut, e.g.
                                // " -i -v grub2 -g /dev/sda -r dracut -l -c".
                                parameters += string.Format(" -v {0} -g {1} -r {2} -l -c", "grub2", GrubDisksToParam(grubDisks), "dracut");
                                PrepareEtcDefaultGrub(tmpRootFolder, false, rootOnLVM, mdDevMdadmArray);
                                break;
                            case OperatingSystemFamily.LinuxSles:
                            case OperatingSystemFamily.LinuxSles11:
                                // Overwrites device.map so GRUB's hd number maps to the first
                                // target disk; grubDisks.First throws InvalidOperationException if
                                // the list is empty.
                                AdjustDeviceMap(hdRootOrBootDevice, grubDisks.First(), tmpRootFolder + "/boot/grub/device.map");
                                // /dev/sdb2 parses to hd 1 and partition 1, giving " -i -h 1 -p 1
                                // -r mkinitrd".
                                parameters += string.Format(" -h {0} -p {1} -r {2}", hdRootOrBootDevice, volumeRootOrBootDevice, "mkinitrd");
                                break;
                            case OperatingSystemFamily.LinuxSles12:
                            case OperatingSystemFamily.LinuxSled:
                            case OperatingSystemFamily.LinuxSles15:
                            case OperatingSystemFamily.LinuxSled15:
                            case OperatingSystemFamily.LinuxOpensuse:
                            case OperatingSystemFamily.LinuxOpensuse15:
                                string grubFolder = "grub2";
                                string deviceMapPath = string.Format("{0}/boot/{1}/device.map", tmpRootFolder, grubFolder);
                                // Same device.map overwrite as for LinuxSles11, but under
                                // /boot/grub2.
                                AdjustDeviceMap(hdRootOrBootDevice, grubDisks.First(), deviceMapPath);
                                parameters += string.Format(" -c -v {0} -g {1} -r {2}", grubFolder, GrubDisksToParam(grubDisks), "mkinitrd");
                                break;
                            default:
                                // Any other family gets only numeric hints, e.g. " -i -h 0 -p 0
                                // -l" for /dev/sda1.
                                parameters += string.Format(" -h {0} -p {1} -l", hdRootOrBootDevice, volumeRootOrBootDevice);
                                break;
                        }
                    }

                    // The non-short-circuit | evaluates both flags; the result is the same as ||
                    // because both are plain booleans.
                    if (isSoftwareRaid | isRootOnSoftwareRaid)
                    {
                        // The check is a plain substring test on the whole option string, so any
                        // "-k" already present, wherever it occurs, prevents adding another.
                        if (!parameters.Contains("-k") && fixBootRequest.OSVersion.IsDebianBased())
                        {
                            parameters += " -k";
                        }

                        // " -z -o" is appended to every RAID option string, whichever of the two
                        // flags set it.
                        parameters += " -z -o";
                    }

                    // Call grub script
                    InstallGrub(tmpRootFolder, scriptName, scriptPath, parameters, ignoreScriptFailure);

                    // Fix boot for running on VirtualBox VM
                    FixVirtualBoxEFIBoot(commonMetadata, fixBootRequest, tmpRootFolder);
                }
                catch (InvalidOperationException ex)
                {
                    // Only InvalidOperationException is handled here; other exception types leave
                    // FixBootable unchanged. The log always includes uefiBootProblemMessage, even
                    // when it is null.
                    _logger.ErrorException(ex, string.Format("Failed to install GRUB. Possible error: {0}.", uefiBootProblemMessage));
                    if (!string.IsNullOrEmpty(uefiBootProblemMessage))
                    {
                        // The new exception carries only the UEFI message and not the original one
                        // as inner exception; the original is recorded only in the log entry
                        // above.
                        throw new InvalidOperationException(uefiBootProblemMessage);
                    }

                    throw;
                }
            }
            // Logged only when the using block completes without an exception.
            _logger.Debug("Fix boot finished.");
        }
        private void RollbackFinished(object sender, EventArgs e)
        {
            // Any other EventArgs type, or a RollbackEventArgs without a FixBootRequest, is
            // ignored.
            var rollbackEvent = e as RollbackEventArgs;
            if ((rollbackEvent != null) && (rollbackEvent.FixBootRequest != null))
                FixBootable(rollbackEvent.FixBootRequest);
        }

        /// <summary>
        /// Builds the grub2-on-EFI option fragment. ("centos", "CentOS 7", 1, true) yields " -c -d
        /// centos -v grub2 -m -f grubx64 -b "CentOS 7" -n 1 -r dracut"; the caption is wrapped in
        /// quotes so it reaches the script as one argument.
        /// </summary>
        private static string FixBootCentOS7Based(string rootPath, string folder, string caption, int efiPartNum, bool callDracut = false)
        {
            string value = string.Format(" -c -d {0} -v {1}", folder, "grub2");
            value += string.Format(" -m -f {0} -b \"{1}\" -n {2}", "grubx64", caption, efiPartNum);

            if (callDracut)
                value += " -r dracut";

            return value;
        }

        /// <summary>
        /// Modification of grub.conf or menu.lst depending on the OS, which is got from the FixBootRequest.StorageMetadata
        /// </summary>
        /// <param name="rootPath">Path to the chroot</param>
        /// <param name="os">Instance of OperatingSystemFamily</param>
        /// <param name="rootDevice">Path to the root device</param>
        /// <param name="bootDevice">Path to the boot device</param>
        /// <param name="metadata">Instance of CommonSummaryMetadata</param>
        /// <param name="swapDevice">Path to the swap device</param>
        /// <param name="isEfi">Is efi boot type or not (used for the SUSE OSes because '/dev/efi' and '/' have different file system)</param>
        private void ModifyGrubConf(string rootPath, OperatingSystemFamily os, string rootDevice, string bootDevice, ICommonSummaryMetadata metadata, string swapDevice = null, bool isEfi = false)
        {
            // Each config file found for the OS is loaded, edited in memory and saved.
            // Centos6-based grub.conf and non-EFI openSUSE-based menu.lst files first get their
            // (hdX,Y) tokens and related entries rewritten; every file then gets its root= value
            // replaced, and LVM kernel arguments are dropped when root is not a /dev/dm- device.
            _logger.Info("Modifying grub configuration.");
            var configFiles = GrubBootLoaderConfig.CollectConfigurationFiles(rootPath, os, isEfi);
            foreach (string configFile in configFiles)
            {
                GrubBootLoaderConfig grub = new GrubBootLoaderConfig(configFile);

                // The hd and partition rewrites apply only to these two legacy formats; other
                // files skip straight to the root= step.
                if ((os.IsCentos6Based() && configFile.Contains("grub.conf")) ||
                    (os.IsOpensuseBased() && configFile.Contains("menu.lst") && !isEfi))
                {
                    try
                    {
                        int hd;
                        int volume = 0;
                        string replacement;
                        bool result;

                        // On a parse failure hd and volume stay 0, so the rewrite below still
                        // writes "(hd0,0)".
                        if (ParseDeviceName(bootDevice, out hd, out volume))
                        {
                            // If boot device is a CentOS 6.x VM disk, then get correct HD id for boot disk, which is appropriate to found by lsscsi
                            if ((metadata.VirtualMachineType == VirtualMachineType.VirtualBox) && os.IsCentos6Based())
                            {
                                // Used only for VirtualMachineType.VirtualBox with the
                                // Centos6-based family; a result of -1 keeps the number from the
                                // device name.
                                int hdByScsi = GetHdNoByLsscsi(bootDevice);

                                if (hdByScsi != -1)
                                    hd = hdByScsi;
                            }

                            _logger.Debug("Boot device is '{0}'. HD id = {1}. Volume id = {2}", bootDevice, hd, volume);
                        }
                        else
                        {
                            _logger.Error("Failed to parse boot device name '{0}'", bootDevice);
                        }

                        // For /dev/sdb2 ParseDeviceName gives hd 1 and volume 1, so the
                        // replacement is "(hd1,1)".
                        replacement = string.Format("(hd{0},{1})", hd, volume);
                        // The pattern matches only a token at line start with a single digit on
                        // each side.
                        result = grub.ReplaceByRegEx(@"^(\(hd\d,\d\))", replacement);
                        _logger.Debug("Value like '(hdX,Y)' was{0} replaced to the '{1}'.", result ? string.Empty : " NOT", replacement);

                        if (os.IsCentos6Based())
                        {
                            // splashimage=(hd${FIRSTBOOT_ID},${FIRSTPART_ID_GRUB})/grub/splash.xpm.gz
                            string patternSplashimage = @"splashimage=(hd";
                            // The splash image path is rebuilt with the same disk and partition,
                            // e.g. "splashimage=(hd1,1)/grub/splash.xpm.gz".
                            replacement = string.Format("splashimage=(hd{0},{1})/grub/splash.xpm.gz", hd, volume);
                            result = grub.ReplaceByPattern(patternSplashimage, replacement);
                            _logger.Debug("Value like 'splashimage=hd(x,y)/grub/splash.xpm.gz' was{0} replaced to the '{1}'.", result ? string.Empty : " NOT", replacement);

                            // grub does not recognize this anymore
                            if (grub.ReplaceByPattern("device", "#device"))
                                _logger.Debug("'device' has been replaced with '#device'");
                        }

                        // With no swap device the "resume=" entry is replaced by an empty string;
                        // otherwise it points at the new swap device.
                        if (os.IsOpensuseBased())
                        {
                            // Remove "resume" from the first kernel boot parameters
                            if (grub.ReplaceByPattern("resume=", string.IsNullOrEmpty(swapDevice) ? string.Empty : "resume=" + swapDevice))
                                _logger.Debug("'resume=...' has been replaced with the '{0}'", string.IsNullOrEmpty(swapDevice) ? "empty string" : "resume=" + swapDevice);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures in this block are logged only; the root= rewrite and save below
                        // still run.
                        _logger.ErrorException(ex, string.Format("Failed to parse and modify grub configuration."));
                    }
                }

                // 'root=' parameter modification
                string rootParameter = rootDevice;
                // LVM detection here is based only on the "/dev/dm-" prefix of the root device.
                bool rootOnLVM = rootDevice.StartsWith("/dev/dm-", StringComparison.Ordinal);
                if (rootOnLVM)
                {
                    _logger.Debug("Detected root volume on LVM.");
                    // convert /dev/dm-X to correct path like /dev/mapper/vgmobility-root
                    rootParameter = GetDevMapperNamebyDevDmName(rootDevice);
                }
                // For a /dev/dm-N root the value is the /dev/mapper name, because /dev/dm-N was
                // resolved on the live system.
                if (grub.ReplaceByPattern("root=", "root=" + rootParameter))
                    _logger.Debug("'root=...' has been replaced with the 'root={0}'", rootParameter);

                if (!rootOnLVM)
                {
                    // Both the older rd_LVM_LV and newer rd.lvm.lv forms are removed, so the
                    // kernel stops looking for an LVM root that is no longer used.
                    grub.RemoveByPattern("rd_LVM_LV");
                    grub.RemoveByPattern("rd.lvm.lv");
                }

                // Each file is saved separately, so files handled before an exception in this loop
                // keep their edits.
                grub.SaveChanges();
            }
        }

        private static void ModifyEliloConf(string rootPath, OperatingSystemFamily os, string rootDevice)
        {
            // Every ELILO config file has its "root = " value replaced with the device path as
            // given; no /dev/mapper conversion is done here.
            var configFiles = EliloBootLoaderConfig.CollectConfigurationFiles(rootPath, os);
            foreach (string configFile in configFiles)
            {
                _logger.Debug("Modifying '{0}'.Changing 'root = ...' with 'root = {1}'", configFile, rootDevice);
                EliloBootLoaderConfig elilo = new EliloBootLoaderConfig(configFile);
                elilo.ReplaceByPattern("root = ", "root = " + rootDevice);
                elilo.SaveChanges();
            }
        }

        /// <summary> Checks is Linux system have been loaded with EFI </summary>
        private bool IsBootedOnEFI()
        {
            // grep is started directly without a shell. True is returned only when Execute
            // completes; any exception from the runner, including its handling of a failed grep,
            // is treated as a legacy BIOS boot.
            var processStartInfo = new ProcessStartInfo("grep", "-q 'EFI v' /var/log/syslog");
            IProcessRunner runner = _processRunnerFactory.Create(processStartInfo, _statusWriterFactory.Create(_logger));
            try
            {
                runner.Execute();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary> Gets hd<..> number as CS Standard disk by command "lsscsi" </summary>
        /// <param name="device">/dev/sdX</param>
        /// <returns>X - disk number</returns>
        private static int GetHdNoByLsscsi(string device)
        {
            // Starts at -1 and is incremented per line read, so the device on lsscsi's first
            // output line gives 0 and on the third line gives 2. A failure to start lsscsi is
            // logged and returns -1.
            int hdByScsi = -1;
            try
            {
                var processInfo = new ProcessStartInfo("lsscsi") { CreateNoWindow = false, WindowStyle = ProcessWindowStyle.Hidden, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = false, RedirectStandardError = true };

                using (var proc = Process.Start(processInfo))
                {
                    string outputLine = string.Empty;
                    // Reading stops at the first line containing the device name, which is a
                    // substring test, or at end of output.
                    while ((proc.StandardOutput.EndOfStream == false) && (!outputLine.Contains(device)))
                    {
                        outputLine = proc.StandardOutput.ReadLine();
                        hdByScsi++;
                    }

                    // Waits for lsscsi after reading stops; the using block then disposes the
                    // process.
                    proc.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                _logger.WarnException(ex, "Failed to get HD # for device {0}", device);
            }

            return hdByScsi;
        }

        /// <summary>
        /// Modification of fstab or mtab files in chroot environment
        /// </summary>
        private void ModifyMountEntries(string configPath, Dictionary<string, string> volumes, string swapDevicePath = null, OperatingSystemFamily osVersion = OperatingSystemFamily.Unknown)
        {
            // A missing file is skipped quietly, which lets the mtab call run on systems without
            // one.
            if (!File.Exists(configPath))
            {
                _logger.Debug("File {0} does not exist.", configPath);
                return;
            }

            // RAID metadata is read once for the whole file and reused by every entry in the
            // lambda below.
            RaidMetadata raidMetadata = _raidHelper.GetRaidMetadata(false);

            _logger.Debug("Modifying '{0}'.", configPath);
            // The exclusion test below is a substring search in this semicolon-joined text, so an
            // entry whose fsName is "proc", "tmpfs" or "sysfs" is kept instead of commented out.
            const string defaultExcludedFstabEntries = "proc;/dev/fd;/dev/cdrom;devpts;tmpfs;sysfs;usbfs;debugfs";
            string excludingEntries = ConfigurationManager.AppSettings["rrcExcludedFstabEntries"];
            excludingEntries = excludingEntries ?? defaultExcludedFstabEntries;

            // Each entry is handled by the first matching rule: by-uuid device path, mount
            // directory present in volumes, swap type, and finally commenting out anything not
            // excluded.
            var entries = FstabManagementUtility.GetMountEntries(configPath);
            entries = entries.Select(c =>
                              {
                                  if (c.fsName.StartsWith("/dev/disk/by-uuid/", StringComparison.Ordinal))
                                  {
                                      // the entry is addressed by UUID, look for the device with that UUID
                                      bool match = false;
                                      // "/dev/disk/by-uuid/1234-ABCD" becomes the text
                                      // UUID="1234-ABCD", which is compared ordinally with each
                                      // AllDevices value; the first match's key (a device path)
                                      // replaces the entry.
                                      string uuidByDevice = "UUID=\"" + c.fsName.Substring("/dev/disk/by-uuid/".Length) + "\"";
                                      foreach (var pair in _linuxHardware.AllDevices)
                                      {
                                          if (String.CompareOrdinal(uuidByDevice, pair.Value) == 0)
                                          {
                                              _logger.Debug("The entry has been changed from: '{0}' to '{1}'.", c.fsName, pair.Key);
                                              c.fsName = pair.Key;
                                              match = true;
                                              break;
                                          }
                                      }

                                      if (!match)
                                      {
                                          // Unmatched UUID paths are commented by prefixing "#" to
                                          // the device field, which disables the whole line.
                                          c.fsName = "#" + c.fsName;
                                          _logger.Warn("Can not find device for entry. The entry has been commented: '{0}'.", c.fsName);
                                      }
                                  }
                                  else if (volumes.ContainsKey(c.dir))
                                  {
                                      // A mount point whose volume could not be resolved has a
                                      // null device; the entry is returned untouched.
                                      string replacement = volumes[c.dir];
                                      if (replacement == null)
                                          return c;
                                      if (replacement.StartsWith("/dev/dm-", StringComparison.Ordinal))
                                      {
                                          // convert /dev/dm-X to correct path like /dev/mapper/vgmobility-root
                                          replacement = GetDevMapperNamebyDevDmName(replacement);
                                      }
                                      // Only kernel names like /dev/md127 are renamed; names
                                      // already under /dev/md/ are kept.
                                      if (replacement.StartsWith("/dev/md", StringComparison.Ordinal) && !replacement.StartsWith("/dev/md/", StringComparison.Ordinal))
                                      {
                                          // The RAID group is looked up by the kernel name before
                                          // the next line replaces it with the /dev/md/ name,
                                          // which would no longer match.
                                          var raidVolumeGroup = (raidMetadata != null) ? raidMetadata.VolumeGroups.FirstOrDefault(vg => String.CompareOrdinal(vg.LogicalVolume.DeviceName, replacement) == 0) : null;
                                          replacement = GetDevMdSlashNameByDevMdName(replacement);
                                          if (raidVolumeGroup != null && !raidVolumeGroup.LogicalVolume.Name.Contains(':') && osVersion.IsCentos7Based())
                                          {
                                              // For the Centos7-based family a RAID whose name has
                                              // no colon gets "_0": /dev/md127 resolved to
                                              // /dev/md/data becomes /dev/md/data_0.
                                              replacement += "_0";
                                          }
                                      }

                                      //Check the device value is changed.
                                      if ((c.fsName != volumes[c.dir]) && (c.fsName != replacement))
                                      {
                                          // The entry is updated only when its device differs from
                                          // both the raw dictionary value and the converted name,
                                          // so an fstab already using either form is kept.
                                          _logger.Debug("The entry has been changed from: '{0}' to '{1}'.", c.fsName, replacement);

                                          c.fsName = replacement;
                                      }

                                      if (c.opts.Contains("device="))
                                      {
                                          // The options are split on spaces, tabs and commas and
                                          // "device=" (7 characters) is cut off:
                                          // "subvol=@,device=/dev/sdb1" yields "/dev/sdb1".
                                          string deviceOption = c.opts.Split(LinuxUtilities.SpaceTabCommaSeparator).First(o => o.StartsWith("device=", StringComparison.Ordinal)).Substring(7);
                                          if (deviceOption != volumes[c.dir])
                                          {
                                              string oldOptions = c.opts;
                                              // String.Replace swaps every occurrence of the old
                                              // device text in the option string, and the new
                                              // value is the raw dictionary device, not the
                                              // /dev/mapper or /dev/md/ form.
                                              c.opts = c.opts.Replace(deviceOption, volumes[c.dir]);
                                              _logger.Debug("The mount options have been changed from: '{0}' to '{1}'.", oldOptions, c.opts);
                                          }
                                      }
                                  }
                                  else if (c.type.Contains("swap"))
                                  {
                                      // mkswap runs once for each swap entry, and every swap entry
                                      // is pointed at the same swap device.
                                      if (!String.IsNullOrEmpty(swapDevicePath))
                                      {
                                          // Call mkswap to initialize swap partition
                                          CreateSwap(swapDevicePath);

                                          // Set value as '/dev/sdX'
                                          c.fsName = swapDevicePath;
                                      }
                                      else if (volumes.ContainsKey(c.fsName))
                                      {
                                          // This branch runs when no swap device was given (always
                                          // the case for mtab): the entry's own device name is
                                          // looked up among the mount-point keys of volumes.
                                          var replacement = volumes[c.fsName];
                                          if (replacement.StartsWith("/dev/dm-", StringComparison.Ordinal))
                                          {
                                              // convert /dev/dm-X to correct path like /dev/mapper/vgmobility-root
                                              replacement = GetDevMapperNamebyDevDmName(replacement);
                                          }
                                          if (replacement.StartsWith("/dev/md", StringComparison.Ordinal) && !replacement.StartsWith("/dev/md/", StringComparison.Ordinal))
                                          {
                                              var raidVolumeGroup = (raidMetadata != null) ? raidMetadata.VolumeGroups.FirstOrDefault(vg => String.CompareOrdinal(vg.LogicalVolume.DeviceName, replacement) == 0) : null;
                                              replacement = GetDevMdSlashNameByDevMdName(replacement);
                                              if (raidVolumeGroup != null && !raidVolumeGroup.LogicalVolume.Name.Contains(':') && osVersion.IsCentos7Based())
                                              {
                                                  replacement += "_0";
                                              }
                                          }

                                          //Check the device value is changed.
                                          if ((c.fsName != volumes[c.fsName]) && (c.fsName != replacement))
                                          {
                                              _logger.Debug("Swap entry has been changed from: '{0}' to '{1}'.", c.fsName, replacement);
                                              c.fsName = replacement;
                                          }
                                      }
                                      else
                                      {
                                          // A swap line that cannot be mapped is commented out so
                                          // the restored system does not wait for a missing
                                          // device.
                                          c.fsName = "#" + c.fsName;
                                          _logger.Warn("Swap is not registered. The entry has been commented: '{0}'.", c.fsName);
                                      }
                                  }
                                  else if (!excludingEntries.Contains(c.fsName))
                                  {
                                      // Any remaining entry not named in the exclusion list is
                                      // commented out, since only mapped mount points are known to
                                      // exist after restore.
                                      c.fsName = "#" + c.fsName;
                                      _logger.Debug("The entry has been commented: '{0}'.", c.fsName);
                                  }
                                  return c;
                              }).ToList();

            // Distinct uses MntEntry's equality, so identical entries produced by the rewrite are
            // written only once.
            FstabManagementUtility.SetMountEntries(configPath, entries.Distinct().ToList());
        }

        /// <summary>
        /// Call grub_chroot.sh script via chroot() with options
        /// </summary>
        /// <param name="mountPoint">Chroot mount point to run script at</param>
        /// <param name="scriptName">Script file name</param>
        /// <param name="scriptPath">Script file path (on the source machine</param>
        /// <param name="options">Options for the script execution</param>
        /// <param name="ignoreScriptFailure">true, if it is need to ingnore err exit code of the script. broken exit code is used to provides warnings on grub insntallation issues</param>
        private void InstallGrub(string mountPoint, string scriptName, string scriptPath, string options, bool ignoreScriptFailure)
        {
            // An empty script folder skips installation entirely without error.
            if (string.IsNullOrEmpty(scriptPath))
            {
                return;
            }

            // The script is placed at the top of the mounted tree so it can be started as "/" plus
            // its name inside the chroot.
            string filePath = Path.Combine(mountPoint + "/", scriptName);
            try
            {
                // We have to care about file copying in case where service running few BMRs at once
                if (File.Exists(filePath))
                {
                    // File.Copy without overwrite throws IOException when the destination exists,
                    // so a leftover copy from an earlier run is deleted first.
                    File.Delete(filePath);
                }

                File.Copy(Path.Combine(scriptPath, scriptName), filePath);
            }
            catch (Exception ex)
            {
                // Copy failures are only logged at debug level; chroot is still started and fails
                // if the script is missing.
                _logger.DebugException(ex, "Error during copying file to chroot");
            }

            // options already begin with a space, so a tree at /tmp/x gives "/tmp/x
            // /grub_chroot.sh -i -v grub -g /dev/sda ...".
            string newOptions = mountPoint + " /" + scriptName + options; // mount point as first argument good here.
            var processInfo = new ProcessStartInfo("chroot", newOptions);
            IProcessRunner runner = _processRunnerFactory.Create(processInfo, _statusWriterFactory.Create(_logger));

            try
            {
                _logger.Debug("Starting process 'chroot' with args '{0}'", newOptions);
                // RunnerTimeout bounds the script run; an overrun surfaces through the same catch
                // blocks as a failed exit.
                runner.Execute(RunnerTimeout);
            }
            catch (InvalidOperationException ex)
            {
                // see more information about grub_chroot.sh exit codes in the script header
                string message;
                // Maps the script's exit codes to user messages; any code not listed, including a
                // timeout with no meaningful exit code, gets the generic message.
                switch (runner.ExitCode)
                {
                    case 1:
                        message = "Restore succeeded, but failed to install GRUB. Please, install it manually to make machine bootable.";
                        break;
                    case 2:
                        message = "Restore succeeded, but failed to install GRUB boot block. Please, install GRUB manually to make machine bootable.";
                        break;
                    case 3:
                        message = "Restore succeeded, but failed to generate GRUB config file. "
                                  + "Please, generate it by 'grub-mkconfig' command to make machine bootable.";
                        break;
                    case 4:
                        message = "Restore succeeded, but failed to add boot option to the BIOS. "
                                  + "Please, add it manually to boot the machine.";
                        break;
                    case 5:
                        message = "Restore succeeded, but failed to rebuild installed kernels with 'mkinitrd' or 'update-initramfs -u -k all' or 'dracut --force --regenerate-all' command. "
                                  + "Please, chroot to your offline system and run this command manually to make machine bootable.";
                        break;
                    case 6:
                        message = "Restore succeeded, but failed to generate GRUB config file. Please, generate it by 'update-grub' command to make machine bootable.";
                        break;
                    case 7:
                        message = "Restore succeeded, but failed to refresh /etc/mdadm/mdadm.conf config file. Please, generate it by '/usr/share/mdadm/mkconf > /etc/mdadm/mdadm.conf' command to make machine bootable.";
                        break;
                    case 8:
                        message = "Restore succeeded, but failed to run depmod for all kernels. The machine may not be bootable.";
                        break;
                    default:
                        message = "Execution of the grub_chroot.sh script has been failed.";
                        break;
                }

                // With ignoreScriptFailure the restore is reported as finished although GRUB may
                // be incomplete; otherwise the message is thrown with the runner's exception as
                // inner exception.
                if (ignoreScriptFailure)
                {
                    _logger.ErrorException(ex, message);
                }
                else
                {
                    throw new InvalidOperationException(message, ex);
                }
            }
            catch (Exception ex)
            {
                // Non-InvalidOperationException failures follow the same ignore-or-throw rule but
                // keep their original type and message when rethrown.
                if (ignoreScriptFailure)
                {
                    _logger.ErrorException(ex, "Execution of the grub_chroot.sh script has been failed.");
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // Runs after success and failure alike; File.Delete does not throw when the copy
                // never existed.
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Create a swap partition by the path from fstab file
        /// </summary>
        /// <param name="devicePath">Path to the device</param>
        private void CreateSwap(string devicePath)
        {
            // A null or empty path does nothing; otherwise mkswap formats the device, which erases
            // anything stored there.
            if (!string.IsNullOrEmpty(devicePath))
            {
                _logger.Info("Creation swap on {0}", devicePath);
                var processInfo = new ProcessStartInfo("mkswap", devicePath);
                IProcessRunner runner = _processRunnerFactory.Create(processInfo, _statusWriterFactory.Create(_logger));
                // Runner exceptions are not caught here, so they leave ModifyMountEntries through
                // its lambda and abort FixBootable.
                runner.Execute();
            }
        }

        /// <summary>
        /// We do not support EFI in VirtualBox, so we need to add run-once file containing startup script
        /// </summary>
        /// <param name="metadata">Metadata received from server</param>
        /// <param name="fixBootRequest">Information needed to restore machine - drive mappings, boot volume, BIOS type, etc.</param>
        /// <param name="rootPath">Chroot mount point</param>
        private void FixVirtualBoxEFIBoot(ICommonSummaryMetadata metadata, FixBootRequest fixBootRequest, string rootPath)
        {
            // Only UEFI requests on VirtualMachineType.VirtualBox are handled; every other
            // combination returns without changes.
            if (fixBootRequest.BiosType == BiosType.UnifiedExtensibleFirmwareInterface && (metadata.VirtualMachineType == VirtualMachineType.VirtualBox))
            {
                _logger.Debug("BMRed machine is VM VirtualBox instance. It have weak EFI implementation which not saves BIOS settings.");

                string efiLoaderPath = null;
                // Chooses the EFI shell path written to startup.nsh; fs0: refers to the first file
                // system the EFI shell sees.
                switch (fixBootRequest.OSVersion)
                {
                    case OperatingSystemFamily.Linux:
                    case OperatingSystemFamily.LinuxDebian:
                        efiLoaderPath = @"fs0:\efi\debian\grubx64.efi";
                        // The generic Linux value shares the Debian loader path and only that
                        // value logs a warning.
                        if (fixBootRequest.OSVersion != OperatingSystemFamily.LinuxDebian)
                            _logger.Warn("Can't determine OS name which is some '{0}', due to very old version of an agent which is made this recovery point. Suppose it's use GrubX64 boot loader like Debian.", metadata.OSVersion);
                        break;
                    case OperatingSystemFamily.LinuxDebian8:
                    case OperatingSystemFamily.LinuxDebian9:
                    case OperatingSystemFamily.LinuxDebian10:
                        efiLoaderPath = @"fs0:\efi\debian\grubx64.efi";
                        break;
                    case OperatingSystemFamily.LinuxSles:
                    case OperatingSystemFamily.LinuxSles11:
                        efiLoaderPath = @"fs0:\efi\SuSE\elilo.efi";
                        break;
                    case OperatingSystemFamily.LinuxSles12:
                    case OperatingSystemFamily.LinuxSles15:
                        efiLoaderPath = @"fs0:\efi\sles\grubx64.efi";
                        break;
                    case OperatingSystemFamily.LinuxSled:
                    case OperatingSystemFamily.LinuxSled15:
                        efiLoaderPath = @"fs0:\efi\sled\grubx64.efi";
                        break;
                    case OperatingSystemFamily.LinuxOpensuse:
                    case OperatingSystemFamily.LinuxOpensuse15:
                        efiLoaderPath = @"fs0:\efi\opensuse\grubx64.efi";
                        break;
                    case OperatingSystemFamily.LinuxUbuntu:
                    case OperatingSystemFamily.LinuxUbuntu12:
                    case OperatingSystemFamily.LinuxUbuntu13:
                    case OperatingSystemFamily.LinuxUbuntu14:
                    case OperatingSystemFamily.LinuxUbuntu15:
                    case OperatingSystemFamily.LinuxUbuntu16:
                    case OperatingSystemFamily.LinuxUbuntu17:
                    case OperatingSystemFamily.LinuxUbuntu18:
                    case OperatingSystemFamily.LinuxUbuntu20:
                        efiLoaderPath = @"fs0:\efi\ubuntu\grubx64.efi";
                        break;
                    //RHEL/Centos 5.x/Scientific
                    case OperatingSystemFamily.LinuxRedhat5:
                        efiLoaderPath = @"fs0:\efi\redhat\elilo.efi";
                        _logger.Warn("Can't determine exact OS version which is some '{0}', due to very old version of an agent which is made this recovery point. Suppose it's use ELILO boot loader like RHEL/CentOS 5.", fixBootRequest.OSVersion);
                        break;
                    case OperatingSystemFamily.LinuxCentos5:
                    case OperatingSystemFamily.LinuxOracle5:
                    case OperatingSystemFamily.LinuxScientific5:
                        efiLoaderPath = @"fs0:\efi\redhat\elilo.efi";
                        break;
                    //RHEL/Centos 6.x/Scientific/Oracle
                    case OperatingSystemFamily.LinuxRedhat6:
                    case OperatingSystemFamily.LinuxCentos6:
                    case OperatingSystemFamily.LinuxOracle6:
                    case OperatingSystemFamily.LinuxScientific6:
                        // For the RHEL 6 family the loader is copied to the removable-media
                        // fallback path EFI/BOOT/BOOTX64, so efiLoaderPath stays null and no
                        // startup.nsh is written. Copy errors here are not caught.
                        if (!Directory.Exists(rootPath + "/boot/efi/EFI/BOOT"))
                            Directory.CreateDirectory(rootPath + "/boot/efi/EFI/BOOT");
                        // Both copies overwrite existing files; a missing source under EFI/redhat
                        // throws and the exception is not caught in this method.
                        File.Copy(rootPath + "/boot/efi/EFI/redhat/grub.efi", rootPath + "/boot/efi/EFI/BOOT/BOOTX64.efi", true);
                        File.Copy(rootPath + "/boot/efi/EFI/redhat/grub.conf", rootPath + "/boot/efi/EFI/BOOT/BOOTX64.conf", true);
                        break;
                    //CentOS 7.x and 8.x OSes
                    case OperatingSystemFamily.LinuxCentos7:
                    case OperatingSystemFamily.LinuxCentos8:
                        efiLoaderPath = @"fs0:\efi\centos\grubx64.efi";
                        break;
                    //RHEL based OSes
                    case OperatingSystemFamily.LinuxRedhat7:
                    case OperatingSystemFamily.LinuxOracle7:
                    case OperatingSystemFamily.LinuxScientific7:
                    case OperatingSystemFamily.LinuxRedhat8:
                    case OperatingSystemFamily.LinuxOracle8:
                    case OperatingSystemFamily.LinuxScientific8:
                        efiLoaderPath = @"fs0:\efi\redhat\grubx64.efi";
                        break;
                    // Unknown OSes are bypassed here
                    default:
                        _logger.Error("EFI boot loader files location is unknown for this OS, which is '{0}'. Probably machine will not be bootable.", fixBootRequest.OSVersion);
                        break;
                }

                try
                {
                    // An existing startup.nsh is left as it is and only logged, so its content is
                    // kept over the path chosen above.
                    string startupFilePath = rootPath + "/boot/efi/startup.nsh";
                    _logger.Debug("Creating '{0}' file with content '{1}' to make BMRed machine bootable.", startupFilePath, efiLoaderPath);

                    if (File.Exists(startupFilePath))
                    {
                        _logger.Debug("File '{0}' already exists with content: '{1}'", startupFilePath, File.ReadAllText(startupFilePath));
                    }
                    else if (!string.IsNullOrEmpty(efiLoaderPath))
                    {
                        // Written only when a loader path was chosen, which excludes the RHEL 6
                        // family and unknown families.
                        File.WriteAllText(startupFilePath, efiLoaderPath);
                        _logger.Debug("File '{0}' has been created with content: '{1}'", startupFilePath, File.ReadAllText(startupFilePath));
                    }
                }
                catch (Exception ex)
                {
                    _logger.ErrorException(ex, "Failed to create startup.nsh file. Probably machine will not be bootable.");
                }
            }
        }

        /// <summary>
        /// Parses a physical device name.
        /// </summary>
        /// <param name="devicePath">The device name.</param>
        /// <param name="hd">The hd.</param>
        /// <param name="volume">The volume.</param>
        /// <returns>true if the device name valid; otherwise, false.</returns>
        private static bool ParsePhysicalDeviceName(string devicePath, out int hd, out int volume)
        {
            // Turns an sd, vd or xvd partition name into zero-based disk and partition numbers.
            // Letters are read as a bijective base-26 number: "/dev/sdb2" gives hd 1 and volume 1;
            // "/dev/sdaa1" gives 26·1 + 1 − 1 = 26 and volume 0. Names without a partition number,
            // such as "/dev/sda", do not match.
            hd = 0;
            volume = 0;
            var deviceRegex = new Regex(@"^(\/dev\/(sd|vd|xvd))([a-z]+)(\d+)");
            Match match = deviceRegex.Match(devicePath);

            if (match.Success)
            {
                string hdLetter = match.Groups[3].Value;
                for (var i = 0; i < hdLetter.Length; ++i)
                {
                    // 'A' is 65, so subtracting 64 maps a to 1 through z to 26.
                    int codeByte = char.ToUpper(hdLetter[i]) - 64;
                    hd += (int)(Math.Pow(26, hdLetter.Length - i - 1) * codeByte);
                }
                // Subtracting 1 makes disk numbers start at 0, matching GRUB's hd numbering.
                hd = hd - 1;

                // \d+ already matched, so TryParse fails only for numbers too large for int; false
                // is then returned with hd already computed.
                if (!Int32.TryParse(match.Groups[4].Value, out volume))
                {
                    return false;
                }
                // Partitions also become zero-based, so partition 1 is GRUB's 0.
                volume = volume - 1;
            }
            // When the pattern does not match, both outputs stay 0.
            return match.Success;
        }

        /// <summary>
        /// Parses a DM or MD device name.
        /// </summary>
        /// <param name="devicePath">The device name.</param>
        /// <param name="hd">The hd.</param>
        /// <param name="volume">The volume.</param>
        /// <returns>true if device name is DM or MD and is valid; otherwise, false.</returns>
        private bool ParseDMorMDdeviceName(string devicePath, out int hd, out int volume)
        {
            // The partition is looked up before the DM/MD check; on success its PartitionNumber
            // and its disk's DriveNumber are returned as they are, without the zero-based
            // adjustment of the physical parser.
            hd = 0;
            volume = 0;
            var partition = _linuxHardware.GetPartitionForDevice(devicePath);

            if (IsDMorMD(devicePath))
            {
                volume = (int)partition.PartitionNumber;
                hd = partition.Disk.DriveNumber;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether the device path is DM or MD.
        /// </summary>
        /// <param name="devicePath">The device path.</param>
        private static bool IsDMorMD(string devicePath)
        {
            // The "/dev/md" prefix matches both kernel names like /dev/md127 and named arrays
            // under /dev/md/.
            return devicePath.StartsWith("/dev/dm-", StringComparison.Ordinal) || devicePath.StartsWith("/dev/md", StringComparison.Ordinal);
        }

        /// <summary>
        /// Gets the device name used in the operating system.
        /// </summary>
        /// <param name="devicePath">The device name.</param>
        /// <param name="hd">The hd.</param>
        /// <param name="volume">The volume.</param>
        /// <returns>true if the device name valid; otherwise, false.</returns>
        private bool ParseDeviceName(string devicePath, out int hd, out int volume)
        {
            // The physical parser is tried first; when it fails the DM/MD parser overwrites the
            // outputs, so a device matching neither ends with false and 0, 0.
            return ParsePhysicalDeviceName(devicePath, out hd, out volume) || ParseDMorMDdeviceName(devicePath, out hd, out volume);
        }

        /// <summary>
        /// Prepare default grub configuration file for all civilized linux distributions
        /// </summary>
        /// <param name="rootPath">Mount point for the boot disk</param>
        /// <param name="disableUUID">Disable adressing disk by UUID - as VMs can have the same UUIDs and all the data corrupts.</param>
        /// <param name="rootOnLVM">rootDevice is LVM.</param>
        /// <param name="rdmduuid">Array RAID UUIDs</param>
        private static void PrepareEtcDefaultGrub(string rootPath, bool disableUUID = true, bool rootOnLVM = false, string rdmduuid = null)
        {
            // /etc/default/grub
            string defaultGrubConf = rootPath + "/etc/default/grub";
            // A missing /etc/default/grub is only a warning; the script still runs without these
            // edits.
            if (!File.Exists(defaultGrubConf))
            {
                _logger.Warn("Unable to modify '{0}'. File does not exist.", defaultGrubConf);
                return;
            }

            _logger.Debug("Modifying '{0}' to generate grub.cfg properly.", defaultGrubConf);

            const string cmdline = "GRUB_CMDLINE_LINUX=";
            List<string> lines = File.ReadAllLines(defaultGrubConf).ToList();

            // Only a line starting exactly with "GRUB_CMDLINE_LINUX=" is edited; commented-out
            // lines are skipped.
            int index = lines.FindIndex(l => l.StartsWith(cmdline, StringComparison.Ordinal));
            if (index != -1)
            {
                var newText = lines[index];

                //Cut off parameter name and double quotes
                int first = newText.IndexOf('"');
                int last = newText.LastIndexOf('"');

                // The value must be wrapped in two distinct double quotes; an unquoted value
                // leaves the line text unchanged, though it is still logged and written back.
                if ((first > 0) && (last > 0) && (first != last))
                {
                    // The text between the outer quotes is split on single spaces, edited, and
                    // rejoined.
                    newText = newText.Substring(first + 1, last - first - 1);

                    //Separate array where space is delimiter
                    var parameters = newText.Split(' ').ToList();

                    // Replace current rd.md.uuid with one obtained from the appliance
                    string rdmdMatch = parameters.FirstOrDefault(p => p.StartsWith("rd.md.uuid", StringComparison.Ordinal));
                    // An existing rd.md.uuid token is replaced only when new UUIDs were passed;
                    // none is added when the line has no such token.
                    if (rdmdMatch != null && rdmduuid != null)
                    {
                        int rdmdIndex = parameters.IndexOf(rdmdMatch);
                        parameters[rdmdIndex] = "rd.md.uuid=" + rdmduuid;
                    }

                    //Check parameters list has rd.lvm.lv
                    string rdlvmSettings = parameters.FirstOrDefault(part => part.StartsWith("rd.lvm.lv", StringComparison.Ordinal));

                    // Remove rd.lvm.lv only on the disk that is non-LVM
                    if (!rootOnLVM && (rdlvmSettings != null))
                    {
                        // Every rd.lvm.lv token is removed, but only when root is not on
                        // LVM, so dracut stops waiting for a volume that is no longer there.
                        parameters.RemoveAll(part => part.StartsWith("rd.lvm.lv", StringComparison.Ordinal));
                    }

                    //Merging parameters to string, where space is delimiter
                    newText = string.Format("{0}\"{1}\"", cmdline, string.Join(" ", parameters));
                }

                // Example: GRUB_CMDLINE_LINUX="crashkernel=auto rd.lvm.lv=centos/root rhgb quiet"
                // with root not on LVM becomes GRUB_CMDLINE_LINUX="crashkernel=auto rhgb quiet".
                _logger.Debug("Line:\n{0}\nhas been changed to:\n{1}", lines[index], newText);
                lines[index] = newText;
            }

            // Every call in this class passes false, so this block does not run for them.
            if (disableUUID)
            {
                string disableUUIDtext = "GRUB_DISABLE_LINUX_UUID";
                string newDisableUUIDtext = disableUUIDtext + "=true";
                // A commented "#GRUB_DISABLE_LINUX_UUID" line is replaced as well, which enables
                // the setting; when neither form exists the line is appended.
                index = lines.FindIndex(l => l.StartsWith(disableUUIDtext, StringComparison.Ordinal) || l.StartsWith("#" + disableUUIDtext, StringComparison.Ordinal));
                if (index != -1)
                {
                    _logger.Debug("Line:\n{0}\nhas been changed to:\n{1}.", lines[index], newDisableUUIDtext);
                    lines[index] = newDisableUUIDtext;
                }
                else
                {
                    lines.Add(newDisableUUIDtext);
                    _logger.Debug("Line:\n{0}\nhas been added.", newDisableUUIDtext);
                }
            }
            // The "~" backup is overwritten on each call and reflects the file as it was just
            // before this write.
            File.Copy(defaultGrubConf, defaultGrubConf + "~", true);
            File.WriteAllLines(defaultGrubConf, lines);
            _logger.Debug("'{0}' has been modified successfully.", defaultGrubConf);
        }

        /// <summary>
        /// Writes the data into the device.map file.
        /// </summary>
        /// <param name="hdId">The hard drive number.</param>
        /// <param name="grubDisk">The Grub(physical) disk device path.</param>
        /// <param name="deviceMapPath">The path to the device.map file.</param>
        private static void AdjustDeviceMap(int hdId, string grubDisk, string deviceMapPath)
        {
            // Replaces device.map with a single mapping; other disks listed in the old file are
            // dropped.
            _logger.Debug("Modifying '{0}'.", deviceMapPath);

            if (File.Exists(deviceMapPath))
                File.Copy(deviceMapPath, deviceMapPath + "~", true);

            // The StreamWriter is opened with append false, so for hd 0 and /dev/sda the file
            // contains only "(hd0)   /dev/sda".
            using (var deviceMapWriter = new StreamWriter(deviceMapPath, false))
            {
                deviceMapWriter.WriteLine(string.Format("(hd{0})   {1}", hdId, grubDisk));
                deviceMapWriter.Flush();
            }
            _logger.Debug("'{0}' has been modified successfully.", deviceMapPath);
        }

        /// <summary>
        /// Gets the mount entries.
        /// </summary>
        /// <param name="rootDevice">The root device.</param>
        /// <returns>List of <see cref="MntEntry"/> from root btrfs subvolume.</returns>
        private static List<MntEntry> GetMountEntriesFromRootBtrfs(string rootDevice)
        {
            // Mounts the BTRFS root device on a fresh temporary point, reads the first fstab
            // found, and unmounts before returning.
            string tempMountPath = LinuxUtilities.GetTemporaryMountPointName();

            LinuxUtilities.MountDevice(rootDevice, tempMountPath, string.Empty, 30000);

            string mountEntriesPath = null;
            // Snapper Default Btrfs subvolume - /@
            var atSubvolumeFstabPath = tempMountPath + "/@/etc/fstab";

            // Lookup order: the "@" subvolume, then the top level, then every subvolume in the
            // order GetBtrfsSubvolumes lists them.
            if (File.Exists(atSubvolumeFstabPath))
            {
                mountEntriesPath = atSubvolumeFstabPath;
            }
            // The double slash resolves the same as a single one on Linux, so this is the
            // top-level /etc/fstab.
            var topLevelFstabPath = tempMountPath + "//etc/fstab";
            if (mountEntriesPath == null && File.Exists(topLevelFstabPath))
            {
                mountEntriesPath = topLevelFstabPath;
            }
            //If /fstab was not found in default sub volumes we look through all subvolumes to find the one containing /fstab
            if (mountEntriesPath == null)
            {
                // The first subvolume containing etc/fstab wins and the search stops there.
                foreach (var subvolume in LinuxUtilities.GetBtrfsSubvolumes(tempMountPath))
                {
                    var subvolumeFstabPath = tempMountPath + "/" + subvolume + FstabPath;
                    if (File.Exists(subvolumeFstabPath))
                    {
                        mountEntriesPath = subvolumeFstabPath;
                        break;
                    }
                }
            }
            // The device is unmounted before throwing, so the temporary mount does not linger when
            // no fstab exists.
            if (mountEntriesPath == null)
            {
                LinuxUtilities.UnmountDevice(rootDevice, true);
                throw new InvalidOperationException("The subvolume with the root directory was not found on the root device with the BTRFS filesystem.");
            }
            var entries = FstabManagementUtility.GetMountEntries(mountEntriesPath);

            // Entries are parsed before unmounting, since the file is only reachable while the
            // device is mounted.
            LinuxUtilities.UnmountDevice(rootDevice, true);

            return entries;
        }

        /// <summary>
        /// Fills the mount entries dictionary and adds the data to the mounter for rootdevice with the subfolders.
        /// </summary>
        /// <param name="rootDevice">The root device.</param>
        /// <param name="mounter">The rsdiff mounter.</param>
        /// <param name="mountPathSubvolumeMap">The map of system mount points to their subvolumes.</param>
        /// <param name="mountEntries">The mounter entries.</param>
        /// <param name="volumes">The volumes.</param>
        private void AddRootWithSubfoldersToMounter(string rootDevice, RrcFileSystemMounter mounter, Dictionary<string, string> mountPathSubvolumeMap, List<MntEntry> mountEntries, Dictionary<string, string> volumes)
        {
            // Reads the restored fstab entries to register the root device's subvolumes with the
            // mounter and collects subvolumes of other devices under system mount points into
            // mountPathSubvolumeMap.
            try
            {
                _logger.Debug("Adding root volume on BTRFS with the subvolumes to mounter.");

                // First throws InvalidOperationException when fstab has no "/" entry; it is logged
                // and rethrown by the catch below.
                var defaultVolumeMount = mountEntries.First(m => m.dir == "/");
                string fstabRootDevice = defaultVolumeMount.fsName;
                // A root entry with a subvol option is mounted by the loop below instead, so "/"
                // is registered once either way.
                if (!defaultVolumeMount.opts.Contains("subvol="))
                {
                    mounter.AddPair(rootDevice, "/", LinuxUtilities.GetMountArgs(FileSystemType.Btrfs, false, rootDevice));
                }

                // Entries are grouped by the fstab device text of the root entry, e.g. the same
                // "UUID=..." string, not by the live device path.
                var subVolumesMounts = mountEntries.Where(m => m.fsName == fstabRootDevice && m.opts.Contains("subvol=")).ToList();

                foreach (var mountEntry in subVolumesMounts)
                {
                    // "subvol=" is 7 characters, so options "rw,subvol=@/home" give subvolume
                    // "@/home".
                    string subvolume = mountEntry.opts.Split(LinuxUtilities.SpaceTabCommaSeparator).First(o => o.StartsWith("subvol=", StringComparison.Ordinal)).Substring(7);
                    string fsArguments = LinuxUtilities.GetMountArgs(FileSystemType.Btrfs, false, rootDevice, subvolume);

                    mounter.AddPair(rootDevice, mountEntry.dir, fsArguments);
                    if (volumes.ContainsKey(mountEntry.dir))
                    {
                        _logger.Trace("List of the root subvolumes already contains {0} - {1}. Replacing it with {2} - {1}.", volumes[mountEntry.dir], mountEntry.dir, rootDevice);
                    }
                    // Every subvolume mount point is mapped to the root device, so fstab rewriting
                    // later points those entries at it.
                    volumes[mountEntry.dir] = rootDevice;
                    _logger.Debug("Subvolume '{0}' with mountpoint '{1}' detected. Mount args: {2}", subvolume, mountEntry.dir, fsArguments);
                }

                // Selects subvolume entries whose fstab device differs from root's.
                var systemMounts = mountEntries.Where(m => m.fsName != fstabRootDevice & m.opts.Contains("subvol=")).ToList();
                _logger.Debug("Determining other subvolumes for the system directories.");
                foreach (var mountEntry in systemMounts)
                {
                    foreach (string mount in this._systemMountPoints)
                    {
                        if (mountEntry.dir.StartsWith(mount, StringComparison.Ordinal))
                        {
                            string subvolume = mountEntry.opts.Split(LinuxUtilities.SpaceTabCommaSeparator).First(o => o.StartsWith("subvol=", StringComparison.Ordinal)).Substring(7);
                            // Add throws ArgumentException when the same directory is added twice,
                            // for example when it begins with two listed system mount points; the
                            // catch logs and rethrows it.
                            mountPathSubvolumeMap.Add(mountEntry.dir, subvolume);
                            _logger.Debug("Subvolume '{0}' with mountpoint '{1}' detected.", subvolume, mountEntry.dir);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to determine subvolumes of the root volume with BTRFS file sysytem.");
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when the VM type is QemuKvm or any given device starts with "/dev/vd" or
        /// "/dev/xvd".
        /// </summary>
        private bool IsOnXenOrKvmVirtIO(string[] systemDevices, ICommonSummaryMetadata metadata)
        {
            if (metadata.VirtualMachineType == VirtualMachineType.QemuKvm)
            {
                return true;
            }

            foreach (string device in systemDevices)
            {
                if (device.StartsWith("/dev/vd", StringComparison.Ordinal) || device.StartsWith("/dev/xvd", StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Retrieves UUID by device name from local system attached devices.
        /// </summary>
        /// <param name="deviceName">Unix like name of device eg: /dev/sdc1</param>
        /// <returns>Device UUID.</returns>
        private static string GetUUIDbyDevName(string deviceName)
        {
            // The device map's key is a device name and its value is a pair whose Key is returned;
            // a /dev/dm-N name is first converted to its /dev/mapper form so it can match.
            var devices = LinuxPartition.GetAllDevices();
            if (deviceName.StartsWith("/dev/dm-", StringComparison.Ordinal))
            {
                // convert /dev/dm-X to correct path like /dev/mapper/vgmobility-root
                deviceName = GetDevMapperNamebyDevDmName(deviceName);
            }

            KeyValuePair<string, KeyValuePair<string, string>> entry = devices.FirstOrDefault(d => d.Key == deviceName);
            if (!entry.Equals(default(KeyValuePair<string, KeyValuePair<string, string>>)))
            {
                return entry.Value.Key;
            }

            return null;
        }

        /// <summary>
        /// Checks that the value contains only characters which are safe to pass to the shell.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>true if the value is empty or safe; otherwise, false.</returns>
        private static bool IsSafeShellArgument(string value)
        {
            // Null and empty return true; otherwise only letters, digits and _ . : + / = - are
            // accepted, so "/dev/md127" passes and "vg data" (with a space) fails.
            return string.IsNullOrEmpty(value) || SafeShellArgumentRegex.IsMatch(value);
        }

        /// <summary>
        /// Gets the /dev/mapper/VGname-LOGICALvolumeName by LVM meatadata /dev/mapper/VGname-LOGICALvolumeName--with--doubledelimiter.
        /// It is needed by boot loader in the chroot environment, because the chroot doesn't see '/dev/dm-X'.
        /// </summary>
        /// <param name="deviceName">The /dev/dm-X device.</param>
        /// <returns>The /dev/mapper/VGname-LOGICALvolumeName by LVM meatadata /dev/mapper/VGname-LOGICALvolumeName--with--doubledelimiter.</returns>
        private static string GetDevMapperNamebyDevDmName(string deviceName)
        {
            // Names not starting with "dm-" or "/dev/dm-", or containing other characters, are
            // returned unchanged.
            if ((!deviceName.StartsWith("dm-", StringComparison.Ordinal) && !deviceName.StartsWith("/dev/dm-", StringComparison.Ordinal)) || !IsSafeShellArgument(deviceName))
            {
                _logger.Error("Failed to get /dev/mapper name by {0} name which is incoorect /dev/dm-X name.", deviceName);
                return deviceName;
            }

            _logger.Debug("Getting /dev/mapper name by {0}.", deviceName);
            // Only the last path segment is searched, e.g. "/dev/dm-3" becomes "dm-3".
            string shortDeviceName = deviceName.Split('/').Last();
            try
            {
                // Lists /dev/mapper and prints the third-to-last field of the row linking to
                // ../dm-3, which in "vg-root -> ../dm-3" is "vg-root". Braces are doubled because
                // of String.Format.
                string parameters = String.Format(@"-c ""ls -l /dev/mapper/ | grep -w ../{0} | awk '{{print \$(NF-2)}}'""", shortDeviceName);
                _logger.Debug("Executing: /bin/bash {0}.", parameters);
                var processInfo = new ProcessStartInfo("/bin/bash", parameters) { CreateNoWindow = false, WindowStyle = ProcessWindowStyle.Hidden, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = false, RedirectStandardError = true };
                string mapperDevicePath;

                using (var proc = Process.Start(processInfo))
                {
                    proc.WaitForExit();
                    // Only the first output line is used; with no output ReadLine returns null and
                    // the result is the bare "/dev/mapper/" prefix.
                    mapperDevicePath = "/dev/mapper/" + proc.StandardOutput.ReadLine();
                    _logger.Debug("Got {0} by {1}.", mapperDevicePath, deviceName);
                }

                return mapperDevicePath;
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to get /dev/mapper name by {0} name.", deviceName);
            }

            // Reached only after an exception; the input name is returned so callers can continue
            // with the /dev/dm-N path.
            return deviceName;
        }

        /// <summary>
        /// Gets the LVM group name by LVM meatadata /dev/dm-X device.
        /// It is needed to detect the LVM RAID.
        /// </summary>
        /// <param name="deviceName">The /dev/dm-X or /dev/mapper/VGname-LOGICALvolumeName device.</param>
        /// <returns>The volume group name for /dev/dm-X device.</returns>
        private static string GetLVMGroupByDevDmName(string deviceName)
        {
            // Extracts the volume group from a /dev/mapper name, where LVM doubles each hyphen
            // inside names. "/dev/mapper/vg--data-root" gives parts ["vg", "", "data", "root"]
            // after the 12-character prefix, and the loop yields "vg-data".
            string mapperName = GetDevMapperNamebyDevDmName(deviceName);
            if (!mapperName.StartsWith(@"/dev/mapper", StringComparison.Ordinal))
            {
                _logger.Error("Failed to get /dev/mapper name by {0} name which is incoorect /dev/dm-X name.", deviceName);
                return null;
            }

            // Ignoring /dev/mapper/ and spliting substring after it with '-
            var splittedString = mapperName.Substring(12).Split('-').ToList();
            // Concatenate the string before the single '-' delimeter
            //  to get LVM volume group, because all '-' are doubled in the LVM names.
            string vgname = null;
            // True means the next non-empty part continues the group name; it is reset after an
            // empty part, which stands for a doubled hyphen.
            bool checkDelimeter = true;
            // Two non-empty parts in a row mark the single hyphen that separates group from
            // logical volume, so the loop breaks there.
            foreach (var currentValue in splittedString)
            {
                if (String.IsNullOrWhiteSpace(currentValue))
                {
                    vgname += "-";
                    checkDelimeter = true;
                }
                else
                {
                    if (!checkDelimeter)
                        break;

                    vgname += currentValue;
                    checkDelimeter = false;
                }
            }

            // Null when the mapper name has nothing after the prefix.
            return vgname;
        }

        /// <summary>
        /// Gets the /dev/md/XX name by /dev/mdXX device.
        /// It is needed to mount LVM from /dev/mapper/vg.. in the chroot.
        /// </summary>
        /// <param name="deviceName">The /dev/mdXX device.</param>
        /// <returns>The /dev/md/XX name for the device.</returns>
        private static string GetDevMdSlashNameByDevMdName(string deviceName)
        {
            // Names without the "/dev/md" prefix or with other characters are returned unchanged.
            if (!deviceName.StartsWith("/dev/md", StringComparison.Ordinal) || !IsSafeShellArgument(deviceName))
            {
                _logger.Error("Failed to get /dev/md/X name by {0} name which is incoorect.", deviceName);
                return deviceName;
            }

            _logger.Debug("Getting /dev/md/X name by {0}.", deviceName);
            string shortDeviceName = deviceName.Split('/').Last();
            try
            {
                // Lists /dev/md and takes the third-to-last field of the row linking to ../md127,
                // which is the array's named entry.
                string parameters = String.Format(@"-c ""ls -l /dev/md/ | grep -w ../{0} | awk '{{print \$(NF-2)}}'""", shortDeviceName);
                _logger.Debug("Executing: /bin/bash {0}.", parameters);
                var processInfo = new ProcessStartInfo("/bin/bash", parameters) { CreateNoWindow = false, WindowStyle = ProcessWindowStyle.Hidden, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = false, RedirectStandardError = true };
                string fullPath;

                using (var proc = Process.Start(processInfo))
                {
                    proc.WaitForExit();
                    fullPath = "/dev/md/" + proc.StandardOutput.ReadLine();
                    _logger.Debug("Got {0} by {1}.", fullPath, deviceName);

                    // Strip the host part of the RAID name - for example cut the 'host.example:' part off from the '/dev/md/host.example:MyRaid1'
                    int strippingNameColonPos = fullPath.IndexOf(':');
                    // The host part runs from just after "/dev/md/" to the colon:
                    // "/dev/md/node1:data" has the colon at index 13, so 6 characters are removed
                    // and the result is "/dev/md/data".
                    int strippingNameSlashPos = "/dev/md".Length + 1;
                    if (strippingNameColonPos > strippingNameSlashPos)
                    {
                        // Names without a colon after the slash are left as they are.
                        fullPath = fullPath.Remove(strippingNameSlashPos, strippingNameColonPos - strippingNameSlashPos + 1);

                        _logger.Debug("Full path changed to {0} for {1}.", fullPath, deviceName);
                    }
                }

                return fullPath;
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to get /dev/md/X name by '{0}' name.", deviceName);
            }

            return deviceName;
        }

        /// <summary>
        /// Gets the underlying RAID devices by MD meatadata /dev/mdXX device.
        /// It is needed to select the new boot hard drive or LVM volume group
        /// when the root volume is on RAID.
        /// </summary>
        /// <param name="deviceName">The /dev/mdXX device.</param>
        /// <returns>The device names array which is part of the software RAID.</returns>
        private static List<string> GetUnderlyingRAIDdevicesByMDdevMdName(string deviceName)
        {
            // Unlike the name helpers above, an invalid name throws InvalidOperationException
            // here, which ends FixBootable through its handler.
            if (!deviceName.StartsWith("/dev/md", StringComparison.Ordinal) || !IsSafeShellArgument(deviceName))
            {
                string errMessage = string.Format("Failed to get underlying disks for the RAID device name '{0}' which is probably incoorect.", deviceName);

                _logger.Error(errMessage);
                throw new InvalidOperationException(errMessage);
            }

            _logger.Debug("Getting underlying disks for the RAID device '{0}'.", deviceName);
            List<string> underlyingRaidDevices = new List<string>();
            try
            {
                // Keeps mdadm --detail lines mentioning /dev/ but not the array itself and prints
                // the last field, so a member row ending in "/dev/sda1" yields "/dev/sda1".
                string parameters = String.Format(@"-c ""mdadm --detail {0} | grep ""/dev/"" | grep -v ""{0}"" | awk '{{print \$NF}}'""", deviceName);

                _logger.Debug("Executing: /bin/bash {0}.", parameters);
                var processInfo = new ProcessStartInfo("/bin/bash", parameters) { CreateNoWindow = false, WindowStyle = ProcessWindowStyle.Hidden, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = false, RedirectStandardError = true };

                using (var proc = Process.Start(processInfo))
                {
                    // All output is read before WaitForExit so a full output pipe cannot hold the
                    // process back.
                    while (proc.StandardOutput.EndOfStream == false)
                    {
                        underlyingRaidDevices.Add(proc.StandardOutput.ReadLine());
                    }

                    proc.WaitForExit();
                    _logger.Debug("Got underlying devices for {0}: {1}.", deviceName, string.Join(", ", underlyingRaidDevices.ToArray()));
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to get underlying disks for the RAID device name '{0}'.", deviceName);
                throw;
            }

            return underlyingRaidDevices;
        }

        /// <summary>
        /// Gets the underlying devices by LVM volumeGroupName.
        /// It is needed to track the file system - when the /dev/mapper/vgname-lvname is detcted we have
        /// to geather all /dev/sd<> volumes or /dev/md<> devices to know from where device we have to boot.
        /// </summary>
        /// <param name="volumeGroupName">The volume group name.</param>
        /// <returns>The device names array which is LVM volumeGroupName member.</returns>
        private static List<string> GetUnderlyingDevicesForLVMVolumeGroup(string volumeGroupName)
        {
            _logger.Debug("Getting underlying disks for the LVM volume group '{0}'.", volumeGroupName);
            List<string> underlyingDevices = new List<string>();
            // A rejected group name returns an empty list instead of throwing, which leaves root
            // marked as not on RAID.
            if (!IsSafeShellArgument(volumeGroupName))
            {
                _logger.Error("LVM volume group name '{0}' contains unsupported characters.", volumeGroupName);
                return underlyingDevices;
            }

            try
            {
                // awk's ~ is a regular-expression match on the second column, so every physical
                // volume whose group column contains the name is printed by its first column.
                string parameters = String.Format(@"-c ""pvs -a | awk '\$2 ~ \""{0}\""' | awk '{{print \$1}}'""", volumeGroupName);

                _logger.Debug("Executing: /bin/bash {0}.", parameters);
                var processInfo = new ProcessStartInfo("/bin/bash", parameters) { CreateNoWindow = false, WindowStyle = ProcessWindowStyle.Hidden, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = false, RedirectStandardError = true };

                using (var proc = Process.Start(processInfo))
                {
                    while (proc.StandardOutput.EndOfStream == false)
                    {
                        underlyingDevices.Add(proc.StandardOutput.ReadLine());
                    }

                    proc.WaitForExit();
                    _logger.Debug("Got underlying devices for the LVM volume group {0}: {1}.", volumeGroupName, string.Join(", ", underlyingDevices.ToArray()));
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to get underlying disks for the LVM volume group '{0}'.", volumeGroupName);
                throw;
            }

            return underlyingDevices;
        }

        /// <summary>
        /// Returns specific mdadm UUID neccesary for fix-boot
        /// on geven device.
        /// </summary>
        /// <param name="deviceName">The RAID md device.</param>
        /// <returns>Device RAID MDADM UUID</returns>
        private static string GetMdadmUUIDBydevMdName(string deviceName)
        {
            // An invalid name throws, stopping GRUB preparation.
            if (!deviceName.StartsWith("/dev/md", StringComparison.Ordinal) || !IsSafeShellArgument(deviceName))
            {
                string errMessage = string.Format("Failed to get UUID of the RAID device '{0}' which is probably incoorect.", deviceName);

                _logger.Error(errMessage);
                throw new InvalidOperationException(errMessage);
            }

            _logger.Debug("Getting mdadm UUID of the RAID device '{0}'.", deviceName);

            try
            {
                // Prints the last field of every mdadm --detail line containing "UUID"; only the
                // first output line is used.
                string parameters = String.Format(@"-c ""mdadm --detail {0} | grep UUID | awk '{{print \$NF}}'""", deviceName);

                _logger.Debug("Executing: /bin/bash {0}.", parameters);
                var processInfo = new ProcessStartInfo("/bin/bash", parameters) { CreateNoWindow = false, WindowStyle = ProcessWindowStyle.Hidden, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = false, RedirectStandardError = true };
                string mdadmUuid;

                using (var proc = Process.Start(processInfo))
                {
                    proc.WaitForExit();
                    // ReadLine returns null when there is no output, and that null then appears in
                    // the comma-joined UUID list.
                    mdadmUuid = proc.StandardOutput.ReadLine();
                    _logger.Debug("Got {0} by {1}.", mdadmUuid, deviceName);
                }

                return mdadmUuid;
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to get mdadm UUID for the RAID device '{0}'.", deviceName);
                throw;
            }
        }

        /// <summary>
        /// Several disks are space-joined inside quotes so the script receives them as one -g
        /// value: ["/dev/sda", "/dev/sdb"] gives "\"/dev/sda /dev/sdb\"".
        /// </summary>
        private static string GrubDisksToParam(List<string> grubDisks)
        {
            if (grubDisks.Count > 1)
            {
                return string.Format("\"{0}\"", string.Join(" ", grubDisks));
            }

            // One disk is returned unquoted; an empty list yields null, which string.Format
            // renders as nothing after -g.
            return grubDisks.FirstOrDefault();
        }
    }
}
