/*
 * Models one Linux partition or volume and discovers such devices from sysfs, blkid, /proc/swaps,
 * /etc/crypttab, mdadm details and multipath output. Static scanners each return a dictionary
 * keyed by device path whose value is the blkid UUID token. CreatePartition takes several of these
 * dictionaries plus the mount list, decides whether a device is worth keeping, and then fills in
 * its identity, geometry and start block. The identity chosen there goes through the UniqueId
 * setter, which also derives VolumeSerialNumber, and GuidName formats the same GUID as a
 * Windows-style volume name. Configuration switches and lists are read once and cached in static
 * fields under a shared lock.
 */
using Mono.Unix;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api.NativeCalls;
using Replay.Logging;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DriveType = Replay.Common.Contracts.Win32Api.NativeTypes.DriveType;

namespace Replay.Common.Implementation.Win32Api
{
  /// <summary>
  /// Represents a partition inside of a volume/block device
  /// </summary>
  public class LinuxPartition : LinuxBlockDevice
  {
    private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

    /// <summary>
    /// Each feature switch is a pair: the Checked flag records that the app settings were read, and
    /// the Enabled flag holds the parsed result, staying false when the setting is missing or not a
    /// boolean.
    /// </summary>
    private static bool _usingBlkidlibEnabled = false;
    private static bool _usingBlkidlibChecked = false;

    private static bool _usingMultipathEnabled = false;
    private static bool _usingMultipathChecked = false;
    /// <summary>
    /// _lock guards the lazily read configuration values; each of the other locks serialises one
    /// static scanner so concurrent callers run it one at a time.
    /// </summary>
    private static object _lock = new object();
    private static object _getAllDevicesLock = new object();
    private static object _getSwapPartitionsLock = new object();
    private static object _getLvmPartitionsLock = new object();
    private static object _getRaidPartitionsLock = new object();
    private static object _getMultipathPartitionsLock = new object();
    private static object _getCryptTabPartitionsLock = new object();


    /// <summary>
    /// Cached after the first read; a null or empty value makes the next call read configuration
    /// again.
    /// </summary>
    private static string _supportedFileSystems;
    private static string _systemMountPoints;
    /// <summary>
    /// Never assigned directly; the UniqueId setter recomputes it from the GUID on every
    /// assignment.
    /// </summary>
    private uint _volumeSerialNumber;
    private bool _isSwap;
    private bool _isLvm;
    private bool _isRaid;
    private bool _isCrypt;
    private bool _isRaw;
    private Guid _uniqueId = Guid.Empty;

    internal LinuxPartition()
    {
    }

    #region Public Properties

    /// <summary>
    /// The number associated with this particular partition on the block device
    /// </summary>
    public uint PartitionNumber { get; set; }

    /// <summary>
    /// Indicates whether this partition is swap or not
    /// </summary>
    public bool IsSwap
    {
      get => _isSwap;
      protected set => _isSwap = value;
    }

    /// <summary>
    /// Indicates whether this partition is lvm or not
    /// </summary>
    public bool IsLvm
    {
      get => _isLvm;
      protected set => _isLvm = value;
    }

    /// <summary>
    /// Indicates whether this partition is raid or not
    /// </summary>
    public bool IsRaid
    {
      get => _isRaid;
      protected set => _isRaid = value;
    }

    /// <summary>
    /// Indicates whether this partition is crypt or not
    /// </summary>
    public bool IsCrypt
    {
      get => _isCrypt;
      protected set => _isCrypt = value;
    }

    /// <summary>
    /// Indicates whether this partition is raw or not
    /// </summary>
    public bool IsRaw
    {
      get => _isRaw;
      protected set => _isRaw = value;
    }

    /// <summary>
    /// Sets raw to the specified value
    /// </summary>
    public void SetRaw(bool value)
    {
      // Unlike the protected IsRaw setter this is public; FileSystem reports "raw" for such a
      // partition only when it is neither mounted nor swap.
      _isRaw = value;
    }

    /// <summary>
    /// UUID of the volume, or a generated value
    /// </summary>
    public Guid UniqueId
    {
      get => _uniqueId;
      protected set
      {
        _uniqueId = value;

        // The serial is the first four bytes of the SHA-1 hash of the GUID's default 36-character
        // text form, read by BitConverter in the machine's byte order, so equal GUIDs always give
        // equal serials.
        using (var sha1 = SHA1.Create())
        {
          var bytes = Encoding.UTF8.GetBytes(_uniqueId.ToString());
          var hash = sha1.ComputeHash(bytes);
          _volumeSerialNumber = BitConverter.ToUInt32(hash, 0);
        }
      }
    }

    /// <summary>
    /// The type of file system that this partition contains
    /// </summary>
    public virtual string FileSystem
    {
      get
      {
        // A mounted partition reports its mount's file system type, which wins over the swap and
        // raw flags; an unmounted one with neither flag gives an empty string, which
        // CreatePartition treats as no known file system.
        if (MountPoint != null)
        {
          return MountPoint.MountedFilesystemType;
        }

        if (IsSwap)
        {
          return "swap";
        }

        if (IsRaw)
        {
          return "raw";
        }

        return string.Empty;
      }
    }

    /// <summary>
    /// The GUID name of this partition or volume
    /// </summary>
    public virtual string GuidName
    {
      // Recomputed on every read from the current UniqueId, so it changes whenever the id is
      // reassigned.
      get { return GetGuidNameFromUuid(_uniqueId); }
    }

    /// <summary>
    /// Indicates whether this partition is a snapshot or not
    /// </summary>
    public virtual bool IsSnapshot { get; protected set; }

    /// <summary>
    /// Indicates whether this partition is an incremental snapshot or not
    /// </summary>
    public virtual bool IsIncrementalSnapshot { get; protected set; }

    /// <summary>
    /// Gets the disk that this partition belongs to
    /// </summary>
    public virtual LinuxDisk Disk { get; protected set; }

    /// <summary>
    /// The type of drive attached 
    /// </summary>
    public override DriveType DriveType => GetDriveType(Disk.SysPath);

    /// <summary>
    /// The mount point for this partition
    /// </summary>
    public virtual LinuxMountPoint MountPoint { get; protected set; }

    /// <summary>
    /// The volume serial number of this particular partition or volume
    /// </summary>
    public virtual uint VolumeSerialNumber => _volumeSerialNumber;

    /// <summary>
    /// The start block of this partition within disk
    /// </summary>
    public virtual ulong StartBlock { get; set; }

    /// <summary>
    /// This byte at wich this partition begins in disk
    /// </summary>
    public virtual ulong StartByte => StartBlock * SectorSize;

    /// <summary>
    /// The internal volume number of this partition or volume
    /// </summary>
    public virtual uint VolumeNumber { get; internal set; }

    /// <summary>
    /// The snapshot volume of his partition or volume.  This
    /// will be null if there's no snapshot.
    /// </summary>
    public virtual LinuxPartition SnapshotVolume { get; protected set; }

    /// <summary>
    /// Gets the VolumeName object for this Partition
    /// </summary>
    public virtual VolumeName VolumeName => new VolumeName(GuidName, Name);

    /// <summary>
    /// Contains tags associated with this partition.
    /// </summary>
    protected virtual Dictionary<string, string> Tags { get; set; }

    #endregion Public Properties

    #region Static Helpers

    /// <summary>
    /// Returns GUID name based on UUID for use in Windows and elsewhere
    /// </summary>
    /// <param name="uuid"></param>
    /// <returns></returns>
    internal static string GetGuidNameFromUuid(Guid uuid)
    {
      // For a GUID g the result is \\?\Volume{g}\ with g in lowercase hyphenated form;
      // GetUuidFromGuidName reverses this.
      return string.Format("\\\\?\\Volume{{{0}}}\\", uuid);
    }

    /// <summary>
    /// Returns UUID based on GUID name
    /// </summary>
    /// <param name="guidName"></param>
    /// <returns></returns>
    internal static Guid GetUuidFromGuidName(string guidName)
    {
      // Removes the 11 characters of \\?\Volume{ and parses the next 36, the length of a
      // hyphenated GUID, so the closing brace and backslash are ignored; the prefix itself isn't
      // checked, and text that is too short or malformed throws.
      var strip = guidName.Remove(0, "\\\\?\\Volume{".Length);
      const int index = 0;
      var length = Guid.Empty.ToString().Length;

      return Guid.Parse(strip.Substring(index, length));
    }

    #endregion Static Helpers

    #region Non-static Helpers

    /// <summary>
    /// Uses sysfs data to populate the partition number 
    /// </summary>
    public void PopulatePartitionNumber()
    {
      // The sysfs partition attribute is preferred; when it is missing or not numeric the number
      // is read from the name after the disk's name, e.g. disk sda and partition sda3 give 3. A
      // name such as nvme0n1p2 under nvme0n1 leaves "p2", which doesn't parse, so the number stays
      // 0 and a debug line is written. Disk must be set before this is called.
      uint part = 0;
      if (!File.Exists(Path.Combine(SysPath, "partition")) || !uint.TryParse(SysFs.GetAttributeValue(SysPath, "partition").Trim(), out part))
      {
        uint.TryParse(Name.Remove(0, Disk.Name.Length), out part);
      }

      if (part == 0)
      {
        _logger.Debug("Failed to determine partition number for '{0}' with syspath of '{1}'", DevicePath, SysPath);
      }

      PartitionNumber = part;
    }

    /// <summary>
    /// Gets the start block using sys_fs provided information
    /// </summary>
    /// <returns></returns>
    protected bool PopulateStartBlock()
    {
      ulong start = 0;
      // The sysfs start attribute counts sectors: start 2048 with a 512-byte SectorSize makes
      // StartByte 1,048,576. On a parse failure StartBlock is left untouched and false lets the
      // caller decide what to do.
      if (!ulong.TryParse(SysFs.GetAttributeValue(SysPath, "start").Trim(), out start))
      {
        _logger.Trace("Failed to determine start block for '{0}' with syspath of '{1}'", DevicePath, SysPath);
        return false;
      }

      StartBlock = start;
      return true;
    }

    /// <summary>
    /// Provides logging for all of the jazz attached to a partition upon discovery.  Log level
    /// and message are provided as arguments.
    /// </summary>
    protected void LogPartitionInformation(LogLevel level, string message)
    {
      // Everything is skipped unless the level is enabled, so the geometry and property reads only
      // happen when the text will actually be logged.
      if (_logger.IsEnabled(level))
      {
        // Placeholders are numbered by argument position, not by where they appear in the text:
        // GuidName, UniqueId and the mount path are arguments 13 to 15 although they are printed
        // near the top.
        string logMsg = string.Format(CultureInfo.InvariantCulture, message + Environment.NewLine +
                             "  Partition name: {0} number: {1}" + Environment.NewLine +
                             "  Volume Guid Name: '{13}'" + Environment.NewLine +
                             "  Unique ID: '{14}'" + Environment.NewLine +
                             "  SysPath: '{2}' DevPath: '{3}'" + Environment.NewLine +
                             "  Device ID: '{4}'" + Environment.NewLine +
                             "  Mount Point: '{15}'" + Environment.NewLine +
                             "  Geometry -" + Environment.NewLine +
                             "    cylinders                  : {5}" + Environment.NewLine +
                             "    heads (tracks per cylinder): {6}" + Environment.NewLine +
                             "    sectors per track          : {7}" + Environment.NewLine +
                             "    Media type                 : {8}" + Environment.NewLine +
                             "  Block size: {9}" + Environment.NewLine +
                             "  Number of blocks: {10}, size in bytes: {11}" + Environment.NewLine +
                             "  Start block: {12}" + Environment.NewLine,
                             Name,
                             PartitionNumber,
                             SysPath,
                             DevicePath,
                             DeviceId,
                             Geometry.Cylinders,
                             Geometry.TracksPerCylinder,
                             Geometry.SectorsPerTrack,
                             Geometry.MediaType.ToString(),
                             SectorSize,
                             NumberOfBlocks,
                             Geometry.Capacity,
                             StartBlock,
                             GuidName,
                             UniqueId,
                             MountPoint != null ? MountPoint.MountPath : "null");
        _logger.Log(level, logMsg);
      }
    }
    #endregion Non-static Helpers

    #region Snapshot Helpers

    /// <summary>
    /// Set a BlockSnapDevice snapshot to use for this LinuxPartition
    /// </summary>
    public LinuxPartition SetSnapshot(BlockSnapDevice snapshot, List<LinuxMountPoint> mounts = null, string sysPath = "")
    {
      // Returns null, leaving SnapshotVolume as it was, when the snapshot has no device name or
      // its sysfs path gives no valid device id.
      if (string.IsNullOrEmpty(snapshot.SnapshotDevice))
      {
        return null;
      }

      var linuxPartition = new LinuxPartition();
      linuxPartition.DevicePath = Path.Combine("/dev", snapshot.SnapshotDevice);
      // Without an explicit sysPath the sysfs path is derived by swapping the /dev prefix, e.g.
      // /dev/snap0 becomes /sys/block/snap0.
      linuxPartition.SysPath = (string.IsNullOrEmpty(sysPath)) ? linuxPartition.DevicePath.Replace("/dev", "/sys/block") : sysPath;
      // Name is the full device path here, whereas CreatePartition uses the short sysfs name.
      linuxPartition.Name = linuxPartition.DevicePath;
      // Assigning UniqueId also sets the snapshot's VolumeSerialNumber, so it matches the serial
      // of any volume with the same id.
      linuxPartition.UniqueId = snapshot.UniqueId;
      linuxPartition.DeviceId = LinuxDeviceId.FromSysFs(linuxPartition.SysPath);

      if (!linuxPartition.DeviceId.IsValid)
      {
        return null;
      }
      
      // Partition number, disk and geometry are taken from the source partition, so the snapshot
      // reports the same layout.
      linuxPartition.PartitionNumber = this.PartitionNumber;
      linuxPartition.Disk = this.Disk;
      linuxPartition.Geometry = this.Geometry;
      linuxPartition.IsSnapshot = true;
      linuxPartition.IsIncrementalSnapshot = snapshot.IsIncrementalSnap;

      // The mount is matched by device id, not by path; without a mounts list it stays null and
      // FileSystem falls back to the flags.
      linuxPartition.MountPoint = mounts != null ? mounts.FirstOrDefault(m => m.DeviceId == linuxPartition.DeviceId) : null;
      // Only the latest successful call is remembered; RemoveSnapshot clears it.
      SnapshotVolume = linuxPartition;
      return linuxPartition;
    }
    public void RemoveSnapshot()
    {
      SnapshotVolume = null;
    }

    #endregion Snapshot Helpers

    #region Static Helpers

    /// <summary>
    /// Creates a new LinuxPartition object based on information provided and attempts to fill in all the
    /// details based on what it can figure out from the OS.
    /// </summary>
    public static LinuxPartition CreatePartition(LinuxDisk disk, string partName, string partFullName,
      Dictionary<string, string> allDevices, Dictionary<string, string> swapDevices, Dictionary<string, string> lvmDevices, Dictionary<string, string> raidDevices, Dictionary<string, string> cryptTabDevices,
      List<LinuxMountPoint> mounts, string mdadmDetails, bool includeNotMounted, bool isDisk)
    {
      // ex: sda1, /sys/block/sda/sda1
      var ldi = LinuxDeviceId.FromSysFs(partFullName);
      // A device without a valid sysfs device id is never turned into a partition.
      if (!ldi.IsValid)
      {
        if (_logger.IsTraceEnabled)
        {
          _logger.Trace("We didn't get a valid ldi for disk '{0}'", partName);
          _logger.Trace("ldi: {0}", ldi);
        }
        return null;
      }

      var partition = new LinuxPartition();
      partition.Name = partName;
      partition.SysPath = partFullName;
      partition.Disk = disk;
      // sysfs writes a slash inside a block device name as '!', so a name such as cciss!c0d0p1
      // maps back to /dev/cciss/c0d0p1.
      partition.DevicePath = "/dev/" + partition.Name.Replace("!", "/");
      partition.DeviceId = ldi;
      partition.PartitionNumber = 0;

      string strValue = "";
      // strValue only receives the TryGetValue outputs; apart from the swap check below, only
      // whether the key exists matters.
      bool hasFileSystem = allDevices.TryGetValue(partition.DevicePath, out strValue);
      // A swap entry counts only when its UUID token is not also a value in the crypttab
      // dictionary, whose values are built in the same UUID="..." form that blkid prints.
      partition.IsSwap = swapDevices.TryGetValue(partition.DevicePath, out strValue) && !cryptTabDevices.ContainsValue(strValue);
      partition.IsLvm = lvmDevices.TryGetValue(partition.DevicePath, out strValue);
      partition.IsRaid = raidDevices.TryGetValue(partition.DevicePath, out strValue);
      // Crypt status comes from the parent disk's partition style, not from the crypt
      // dictionaries.
      partition.IsCrypt = disk.PartitionStyle == PartitionStyle.DMCRYPT;

      // Matched by device id, so a mount listed under a different path for the same device still
      // counts.
      partition.MountPoint = mounts.FirstOrDefault(m => m.DeviceId == ldi);

      var mountPoint = partition.MountPoint;
      var fileSystem = partition.FileSystem;

      // A device is kept when any of these holds: mounted with a supported file system; unmounted
      // with includeNotMounted set; flagged swap, LVM, RAID, crypt or raw; reported as RAID or LVM
      // by LinuxDisk; or known to blkid with a non-empty FileSystem. Anything else is logged at
      // trace level and null is returned.
      if ((mountPoint != null && IsFileSystemSupported(fileSystem)) || (mountPoint == null && includeNotMounted) 
        || partition.IsSwap || partition.IsLvm || partition.IsRaid || partition.IsCrypt || partition.IsRaw || LinuxDisk.IsDeviceRaid(partition.DevicePath) || LinuxDisk.IsDeviceLvm(partition.DevicePath) || (hasFileSystem && !string.IsNullOrEmpty(partition.FileSystem)))
      {
        if (mountPoint != null)
        {
          // When the /dev node built from the sysfs name doesn't exist, the path reported by the
          // mount is used instead, and the mount receives a back link to this partition.
          if (!File.Exists(partition.DevicePath))
          {
            partition.DevicePath = mountPoint.DevicePath;
          }

          mountPoint.Partition = partition;
        }

        var uuid = string.Empty;

        var uniqueId = Guid.Empty;

        if (string.IsNullOrEmpty(uuid))
        {
          // For device-mapper nodes the identity is generated from /dev/mapper/<name>, where the
          // name is read from sysfs dm/name without its trailing newline, so it follows the mapper
          // name rather than the dm-N number. If either file is missing, the generic fallback
          // further down applies.
          if (partition.DevicePath.StartsWith("/dev/dm", StringComparison.Ordinal))
          {
            var dmNamePath = partition.SysPath + "/dm/name";
            if (File.Exists(dmNamePath))
            {
              var mapperPath = "/dev/mapper/" + File.ReadAllText(dmNamePath).TrimEnd('\n');
              if (File.Exists(mapperPath))
              {
                partition.DeviceFullPath = mapperPath;
                uniqueId = UuidGenerator.GenerateGuid(partition.DeviceFullPath);
              }
            }
          }
          else if (partition.DevicePath.StartsWith("/dev/md", StringComparison.Ordinal) && Directory.Exists("/dev/md"))
          {
            // Every entry under /dev/md is resolved, and only an entry whose link target equals
            // this device's path is used.
            var mdFiles = new UnixDirectoryInfo("/dev/md").GetFileSystemEntries();
            foreach (var mdFile in mdFiles)
            {
              var mdPath = "/dev/md/" + mdFile.Name;

              var mdTarget = mdPath.ReadLinkTarget(-1);
              if (!string.IsNullOrEmpty(mdTarget) && string.CompareOrdinal(partition.DevicePath, mdTarget) == 0)
              {
                // A name containing a host prefix is shortened: for /dev/md/host:0 the colon is at
                // index 12, past position 8 where the name starts, so 5 characters are removed,
                // giving /dev/md/0. The shorter path is adopted only when no file exists at that
                // path.
                var j = mdPath.IndexOf(':');
                var shouldReplacePosition = "/dev/md".Length + 1;
                if (j > shouldReplacePosition)
                {
                  var newMdPath = mdPath.Remove(shouldReplacePosition, j + 1 - shouldReplacePosition);
                  if (!string.IsNullOrEmpty(newMdPath) && !File.Exists(newMdPath))
                  {
                    mdPath = newMdPath;
                  }
                }

                // The mdadm details may give the array another name: the first ARRAY line whose
                // path equals mdPath is examined, and the scan stops there in every case.
                if (!string.IsNullOrEmpty(mdadmDetails))
                {
                  foreach (var mdLine in mdadmDetails.Split(new[] { '\n' }))
                  {
                    if (!string.IsNullOrEmpty(mdLine))
                    {
                      // e.g.: ARRAY /dev/md/0  metadata=1.2 UUID=834457e7:6319b969:aba36dff:e697cee9 name=host.localdomain:0
                      var words = mdLine.Split(LinuxUtilities.SpaceTabSeparator);
                      if (words.Count() > 3)
                      {
                        var firstWord = words[0];
                        if (firstWord.StartsWith("ARRAY", StringComparison.Ordinal))
                        {
                          firstWord = words[1];
                          if (firstWord.StartsWith("/dev/md", StringComparison.Ordinal) && string.CompareOrdinal(firstWord, mdPath) == 0)
                          {
                            var matchPattern = "name";
                            firstWord = words[3]; //name=host.localdomain:0
                            // If the fourth token is not a name= field, the scan ends and mdPath
                            // is kept.
                            if (!firstWord.StartsWith(matchPattern, StringComparison.Ordinal))
                            {
                              break;
                            }

                            // Drops "name=" and any host part up to the colon, so
                            // name=host.localdomain:0 yields 0 and the candidate /dev/md/0; the
                            // candidate replaces mdPath only when it differs and no such file
                            // exists.
                            firstWord = firstWord.Substring(matchPattern.Count() + 1); //removed "name="
                            j = firstWord.IndexOf(':');
                            if (j > 0)
                            {
                              firstWord = firstWord.Substring(j + 1);
                            }

                            var newMdPath = "/dev/md/" + firstWord;
                            if (string.CompareOrdinal(mdPath, newMdPath) == 0 || File.Exists(newMdPath))
                            {
                              break;
                            }

                            mdPath = newMdPath;
                            break;
                          }
                        }
                      }
                    }
                  }
                }

                // The identity is generated from the chosen md path. The first entry that gives a
                // non-empty GUID ends the loop; otherwise later entries are tried and overwrite
                // DeviceFullPath.
                partition.DeviceFullPath = mdPath;
                uniqueId = UuidGenerator.GenerateGuid(partition.DeviceFullPath);
                if (uniqueId != Guid.Empty)
                {
                  //handling first one
                  break;
                }
              }
            }
          }

          // Any device still without an identity, including every plain partition, gets one
          // generated from its device path.
          if (uniqueId == Guid.Empty)
          {
            uniqueId = UuidGenerator.GenerateGuid(partition.DevicePath);
          }

          partition.UniqueId = uniqueId;
        }
        else
        {
          _logger.Trace("The file system UUID of the device '{0}' is '{1}'", partition.DevicePath, uuid);

          var uuidGuid = Guid.Empty;
          if (Guid.TryParse(uuid, out uuidGuid))
          {
            partition.UniqueId = uuidGuid;
          }
          else
          {
            _logger.Trace("Unable to parse UUID '{0}' as GUID. So GUID will be generated based on file system UUID.", uuid);
            partition.UniqueId = UuidGenerator.GenerateGuid(uuid);
          }
        }

        var geom = disk.Geometry;
        // Capacity is read for the partition's own sysfs path, while the sector and track figures
        // come from the disk.
        geom.Capacity = GetCapacity(partition.SysPath, geom.BytesPerSector);

        // Any of these three being zero would make the division fail, so in that case Cylinders
        // keeps the value from the disk's geometry and only an error is logged.
        if (geom.BytesPerSector == 0 || geom.SectorsPerTrack == 0 || geom.TracksPerCylinder == 0)
        {
          //  When you are working on RHEL 6.X virtual machine, device under test is NVMe device
          //  /dev/nvme0n1p2 and /dev/nvme0n1p3. it is shown 512 bytes per sector.
          //  When you are working on CentOS 7 virtual machine, device under test is NVMe device
          //  /dev/nvme0n1p2 and /dev/nvme0n1p3. it is shown 0 bytes per sector.
          _logger.Error("Failed to calculate Cylinders disk {0}, partition '{1}'", disk.Name, partition.Name); 
        }
        else
        {
          // For example, 1,073,741,824 bytes / 512 bytes per sector / 63 sectors per track / 255
          // tracks per cylinder comes to about 130 cylinders.
          geom.Cylinders = geom.Capacity / geom.BytesPerSector / geom.SectorsPerTrack / geom.TracksPerCylinder;
        }

        _logger.Trace("Geometry for disk {0}, partition '{1}': Capacity '{2}', BytesPerSector '{3}', SectorsPerTrack '{4}', TracksPerCylinder '{5}', Cylinders '{6}'", disk.Name, partition.Name, geom.Capacity, geom.BytesPerSector, geom.SectorsPerTrack, geom.TracksPerCylinder, geom.Cylinders);

        partition.Geometry = geom;

        // A device created with isDisk starts at block 0 when sysfs gives no start value; an
        // ordinary partition without a start block is rejected.
        if (!partition.PopulateStartBlock())
        {
          if (isDisk)
          {
            partition.StartBlock = 0;
          }
          else
          {
            return null;
          }
        }

        partition.LogPartitionInformation(LogLevel.Trace, "Found new partition");
        return partition;
      }
      else
      {
        _logger.Trace("Partition was not supported!  Check mount point and file system. Partition '{0}', disk '{1}', fs '{2}'", partition.Name, disk.Name, partition.FileSystem);
      }

      return null;
    }

    public static Dictionary<string, KeyValuePair<string, string>> GetAllDevices()
    {
      // The configuration switch chooses between the blkid library and running the blkid command;
      // both paths take the same lock, so only one scan runs at a time.
      if (IsUsingBlkidlibEnabled())
      {
        lock (_getAllDevicesLock)
        {
          return BlkUuidGenerator.GetAllDevices();
        }
      }
      else
      {
        lock (_getAllDevicesLock)
        {
          var allDevices = new Dictionary<string, KeyValuePair<string, string>>();

          try
          {
            // Runs blkid through bash -c and parses each line of standard output as it is read.
            const string command = "'blkid'";
            var proc = Process.Start(new ProcessStartInfo("/bin/bash", "-c " + command)
            {
              CreateNoWindow = false,
              WindowStyle = ProcessWindowStyle.Hidden,
              UseShellExecute = false,
              RedirectStandardInput = false,
              RedirectStandardOutput = true,
              RedirectStandardError = true,
            });

            try
            {
              while (!proc.StandardOutput.EndOfStream)
              {
                var words = proc.StandardOutput.ReadLine().Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);

                if (words.Length >= 2)
                {
                  // Example WORDS output: words[0] = "/dev/sdb1:" | words[1] = "LABEL="MyTestDrive1"" | words[2] = "UUID="48c74f94-9848-42e4-8ea0-677565fecb10"" | words[3] = "TYPE="ext4""
                  // Example WORDS output: words[0] = "/dev/sda2:" | words[1] = "LABEL="FiveGigs"" | words[2] = "UUID="16daaf75-a33c-4103-af2e-6610d432d139"" | words[3] = "TYPE="ext4""
                  var devpath = words[0].TrimEnd(':');
                  // devpath is the first token without its trailing colon; the type and UUID
                  // tokens stay empty unless a matching token follows.
                  var fstype = string.Empty;
                  var uuid = string.Empty;

                  for (var i = 1; i < words.Length; i++)
                  {
                    // Tokens are kept whole, key and quotes included, e.g. TYPE="ext4". TYPE
                    // always overrides PTTYPE, and UUID= always overrides PTUUID and PARTUUID,
                    // which only fill an empty slot. The '=' in "UUID=" stops tokens such as
                    // UUID_SUB from matching.
                    if (words[i].StartsWith("TYPE", StringComparison.Ordinal))
                    {
                      fstype = words[i];
                    }
                    else if (words[i].StartsWith("PTTYPE", StringComparison.Ordinal))
                    {
                      if (string.IsNullOrEmpty(fstype))
                      {
                        fstype = words[i];
                      }
                    }
                    else if (words[i].StartsWith("UUID=", StringComparison.Ordinal))
                    {
                      uuid = words[i];
                    }
                    else if (words[i].StartsWith("PTUUID", StringComparison.Ordinal))
                    {
                      if (string.IsNullOrEmpty(uuid))
                      {
                        uuid = words[i];
                      }
                    }
                    else if (words[i].StartsWith("PARTUUID", StringComparison.Ordinal))
                    {
                      if (string.IsNullOrEmpty(uuid))
                      {
                        uuid = words[i];
                      }
                    }
                  }

                  if (!string.IsNullOrEmpty(devpath))
                  {
                    // A device is recorded only when it has some UUID token, except for
                    // isw_raid_member devices, which are kept by type alone; a repeated path
                    // overwrites the earlier entry.
                    if (!string.IsNullOrEmpty(uuid) || string.CompareOrdinal(fstype, "TYPE=\"isw_raid_member\"") == 0)
                    {
                      // Key holds the UUID token and Value the type token; GetPartitionsByType
                      // relies on this order.
                      allDevices[devpath] = new KeyValuePair<string, string>(uuid, fstype);
                      _logger.Trace("Found block device '{0}', uuid '{1}' of type '{2}'.", devpath, uuid, fstype);
                    }
                  }
                }
              }

              proc.WaitForExit();
            }
            finally
            {
              proc.Dispose();
            }
          }
          catch (Exception e)
          {
            // Any failure, including bash or blkid failing to start, is logged as a warning, and
            // whatever was collected up to that point is returned.
            _logger.WarnException(e, "Unable to parse devices from blkid.");
          }

          return allDevices;
        }
      }
    }

    public static Dictionary<string,string> GetAllPartitions(Dictionary<string, KeyValuePair<string, string>> allDevices = null)
    {
      // Without a type, every scanned device is returned, with its path mapped to its UUID token.
      return GetPartitionsByType(null, allDevices);
    }

    public static Dictionary<string,string> AllPartitions
    {
      // Each read runs a fresh scan; the Get methods accept a dictionary so that one scan can be
      // reused.
      get
      {
        return GetAllPartitions();
      }
    }
    
    public static Dictionary<string, string> GetSwapPartitions(Dictionary<string, KeyValuePair<string, string>> allDevices = null)
    {
      _logger.Trace("GetPartitionsByType 'swap'");
      // The type filter runs outside the lock; only the alias pass below is serialised.
      var swapPartitions = GetPartitionsByType("swap", allDevices);

      lock (_getSwapPartitionsLock)
      {
        _logger.Trace("Get separate dictionary of dm swap partition names");

        var swapDmNamePartitions = new Dictionary<string, string>();
        foreach (var item in swapPartitions)
        {
          // Swap entries under /dev/mapper also get an alias under their /dev/dm-N link target
          // with the same UUID token, so lookups by either name succeed; an alias is added only
          // when that path is not already a key.
          if (item.Key.StartsWith("/dev/mapper", StringComparison.Ordinal))
          {
            var earlierKey = string.Empty;

            var dmTarget = item.Key.ReadLinkTarget(LinuxUtilities.FiveSecondsTimeout);
            if (!string.IsNullOrEmpty(dmTarget) && dmTarget.StartsWith("/dev/dm", StringComparison.Ordinal) && !swapPartitions.TryGetValue(dmTarget, out earlierKey))
            {
              _logger.Trace("Found dm swap device '{0}' {1}", dmTarget, item.Value);
              swapDmNamePartitions.Add(dmTarget, item.Value);
            }
          }
        }

        _logger.Trace("Add dm swap partitions to result");
        // Aliases are collected first and merged afterwards, because a dictionary can't be
        // modified while it is being enumerated.
        foreach (var item in swapDmNamePartitions)
        {
          swapPartitions.Add(item.Key, item.Value);
        }

        _logger.Trace("Return all swap partitions");
        return swapPartitions;
      }
    }

    public static Dictionary<string, string> SwapPartitions
    {
      get
      {
        return GetSwapPartitions();
      }
    }

    /// <summary>
    /// Gets the device ids of all swap partitions that are currently active.
    /// </summary>
    /// <returns>List of device ids of the active swap partitions</returns>
    public static List<LinuxDeviceId> ActiveSwapPartitions
    {
      get
      {
        var swapPartitions = new List<LinuxDeviceId>();
        const string fileSystemTable = "/proc/swaps";

        if (!File.Exists(fileSystemTable))
        {
          return swapPartitions;
        }

        try
        {
          var tableData = File.ReadAllLines(fileSystemTable);
          // Index 0 is the column header and is skipped; only rows typed "partition" under /dev
          // are kept, so swap files are left out.
          for (var index = 1; index < tableData.Length; index++)
          {
            // "Filename                                Type            Size    Used    Priority"
            // "/dev/dm-4              partition      8388604 0       -4"
            var line = tableData[index];
            var words = line.Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 1)
            {
              var name = words[0];
              var type = words[1];
              if (name.StartsWith("/dev", StringComparison.Ordinal) && type == "partition")
              {
                _logger.Trace("Adding '{0}' to list of swap devices due to being a swap entry", name);
                swapPartitions.Add(LinuxDeviceId.FromPath(name));
              }
            }
          }
        }
        catch (Exception e)
        {
          _logger.WarnException(e, "Unable to parse all swap entries properly");
        }

        return swapPartitions;
      }
    }

    public static Dictionary<string, string> GetVMFSPartitions(Dictionary<string, KeyValuePair<string, string>> allDevices = null)
    {
      // The type is matched exactly against blkid's token, here TYPE="VMFS_volume_member".
      return GetPartitionsByType("VMFS_volume_member", allDevices);
    }

    public static Dictionary<string, string> VMFSPartitions
    {
      get
      {
        return GetVMFSPartitions();
      }
    }
   
    public static Dictionary<string, string> GetCryptPartitions(Dictionary<string, KeyValuePair<string, string>> allDevices = null)
    {
      // Matches TYPE="crypto_LUKS"; the values are the UUID tokens.
      return GetPartitionsByType("crypto_LUKS", allDevices);
    }

    public static Dictionary<string, string> CryptPartitions
    {
      get
      {
        return GetCryptPartitions();
      }
    }

    /// <summary>
    /// Gets all devices listed in /etc/crypttab, both by their mapper name and by their dm device path.
    /// </summary>
    /// <returns>Dictionary object with the key being the device path and the value being the uuid</returns>
    public static Dictionary<string, string> CryptTabPartitions
    {
      get
      {
        lock (_getCryptTabPartitionsLock)
        {
          var cryptPartitions = new Dictionary<string, string>();
          const string cryptTable = "/etc/crypttab";

          // Without /etc/crypttab an empty dictionary is returned.
          if (!File.Exists(cryptTable))
          {
            return cryptPartitions;
          }

          try
          {
            var tableData = File.ReadAllLines(cryptTable);
            // Every line of crypttab is checked. Only entries given by
            // UUID= are read.
            for (var index = 0; index < tableData.Length; index++)
            {
              // e.g.: "luks       UUID=c0a04d4b-ba59-4856-8e35-79724f5b70df"
              var line = tableData[index];
              var words = line.Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
              if (words.Length > 1)
              {
                // Only the second column is examined, and only when it starts with UUID=; entries
                // that name a device path or a label are not included.
                if (words[1].StartsWith("UUID=", StringComparison.Ordinal))
                {
                  var dmName = "/dev/mapper/" + words[0];
                  // The UUID is rewritten as UUID="<value>" to match blkid's token form, so
                  // CreatePartition can compare it with the swap values.
                  var uuid = "UUID=" + "\"" + words[1].Substring(5) + "\"";

                  _logger.Trace("Found crypttab device '{0}' {1}", dmName, uuid);
                  // The indexer lets a later line with the same name overwrite an earlier one; the
                  // dm-N alias below is added only when not yet present.
                  cryptPartitions[dmName] = uuid;

                  var earlierKey = string.Empty;
                  var dmTarget = dmName.ReadLinkTarget(-1);
                  if (!string.IsNullOrEmpty(dmTarget) && dmTarget.StartsWith("/dev/dm", StringComparison.Ordinal) && !cryptPartitions.TryGetValue(dmTarget, out earlierKey))
                  {
                    _logger.Trace("Found dm crypttab device '{0}' {1}", dmTarget, uuid);
                    cryptPartitions.Add(dmTarget, uuid);
                  }
                }
              }
            }
          }
          catch (Exception e)
          {
            _logger.WarnException(e, "Unable to parse all crypttab entries properly");
          }

          return cryptPartitions;
        }
      }
    }

    public static Dictionary<string, string> GetLvmPartitions(Dictionary<string, KeyValuePair<string, string>> allDevices = null)
    {
      _logger.Trace("GetPartitionsByType 'LVM2_member'");
      var lvmPartitions = GetPartitionsByType("LVM2_member", allDevices);

      _logger.Trace("Get Multipath partitions");
      // The multipath map is built, possibly running a command, before the LVM lock is taken.
      var multipathPartitions = MultipathPartitions;
      lock (_getLvmPartitionsLock)
      {
        _logger.Trace("Add Multipath partitions to result");
        // For each multipath set whose /dev/mapper path is an LVM member, its /dev/dm-N path is
        // added with the same UUID token unless that path is already a key.
        foreach (var item in multipathPartitions)
        {
          var earlierKey = string.Empty;
          if (lvmPartitions.TryGetValue(item.Key, out earlierKey))
          {
            var earlierValue = string.Empty;
            if (!lvmPartitions.TryGetValue(item.Value, out earlierValue))
            {
              lvmPartitions.Add(item.Value, earlierKey);
            }
          }
        }

        _logger.Trace("Get separate dictionary of EQL partitions");
        var lvmEQLPartitions = new Dictionary<string, string>();
        // Mapper entries starting with eql are copied aside first, because adding to lvmPartitions
        // while enumerating it would throw.
        foreach (var item in lvmPartitions)
        {
          if (item.Key.StartsWith("/dev/mapper/eql", StringComparison.Ordinal))
          {
            // key - /dev/mapper/eql01-member18p2
            lvmEQLPartitions.Add(item.Key, item.Value);
          }
        }

        _logger.Trace("Add EQL partitions to result");
        foreach (var item in lvmEQLPartitions)
        {
          var earlierKey = string.Empty;
          // convert to dm-3
          var lvmDmName = item.Key.ReadLinkTarget(-1);
          // When the link target of such an entry is a /dev/dm node that isn't already listed, it
          // is added with the same UUID token.
          if (!string.IsNullOrEmpty(lvmDmName) && lvmDmName.StartsWith("/dev/dm", StringComparison.Ordinal) && !lvmPartitions.TryGetValue(lvmDmName, out earlierKey))
          {
            lvmPartitions.Add(lvmDmName, item.Value);
          }
        }

        _logger.Trace("Return all lvm partitions");
        return lvmPartitions;
      }
    }

    public static Dictionary<string, string> LvmPartitions
    {
      get
      {
        return GetLvmPartitions();
      }
    }

    public static Dictionary<string, string> GetBiosRaidPartitions(Dictionary<string, KeyValuePair<string, string>> allDevices = null)
    {
      return GetPartitionsByType("isw_raid_member", allDevices);
    }

    public static Dictionary<string, string> BiosRaidPartitions
    {
      get
      {
        return GetBiosRaidPartitions();
      }
    }

    public static Dictionary<string, string> GetRaidPartitions(Dictionary<string, KeyValuePair<string, string>> allDevices = null)
    {
      // One scan is shared by both type filters, so blkid runs at most once here.
      if (allDevices == null)
      {
        allDevices = GetAllDevices();
      }

      _logger.Trace("GetPartitionsByType 'linux_raid_member'");
      var raidPartitions = GetPartitionsByType("linux_raid_member", allDevices);

      lock (_getRaidPartitionsLock)
      {
        _logger.Trace("Get bios raid partitions");
        var biosRaidPartitions = GetBiosRaidPartitions(allDevices);

        _logger.Trace("Add bios raid partitions to result");
        // Each device has a single type token, so the keys from the two filters never overlap and
        // Add can't hit a duplicate.
        foreach (var item in biosRaidPartitions)
        {
          raidPartitions.Add(item.Key, item.Value);
        }

        _logger.Trace("Return all raid partitions");
        return raidPartitions;
      }
    }

    public static Dictionary<string, string> RaidPartitions
    {
      get
      {
        return GetRaidPartitions();
      }
    }

    public static Dictionary<string, string> MultipathPartitions
    {
      get
      {
        var resultPartitions = new Dictionary<string, string>();
        // When multipath is disabled in configuration no command runs and the result is empty.
        if (!IsUsingMultipathEnabled())
        {
          return resultPartitions;
        }

        lock (_getMultipathPartitionsLock)
        {
          // multipath -l lists all multipath sets on current system, e.g. eql01-member18p2 (dm-3);
          // each set is mapped from its /dev/mapper name to its /dev/dm-N device.

          try
          {
            string stdOut = null;
            string stdErr = null;
            var exitCode = LinuxUtilities.ExecuteCommand("multipath", "-l", ref stdOut, ref stdErr, LinuxUtilities.FiveSecondsTimeout, true);
            // 127 is the shell's exit code for a command that wasn't found.
            if (exitCode == 127) //Command not found
            {
              _logger.Trace("Unable to execute binary 'multipath'. It's not installed.");
              return resultPartitions;
            }

            if (exitCode != 0)
            {
              _logger.Trace("Failed to execute binary 'multipath'. Exit code '{0}'.", exitCode);
              return resultPartitions;
            }

            if (stdOut.Contains("multipath kernel driver not loaded"))
            {
              return resultPartitions;
            }

            using (var reader = new StringReader(stdOut))
            {
              var line = reader.ReadLine();
              // Reading stops at the first empty line as well as at the end of the output.
              while (!string.IsNullOrEmpty(line))
              {
                var words = line.Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length >= 4)
                {
                  // Only set lines whose name starts with mpath or eql are used; the first dm-
                  // token from the third column onward gives the device, so a set named
                  // eql01-member18p2 with dm-3 in a later column maps /dev/mapper/eql01-member18p2
                  // to /dev/dm-3.
                  if (words[0].StartsWith("mpath", StringComparison.Ordinal) || words[0].StartsWith("eql", StringComparison.Ordinal))
                  {
                    for (var i = 2; i < words.Length; i++)
                    {
                      if (words[i].StartsWith("dm-", StringComparison.Ordinal))
                      {
                        resultPartitions.Add("/dev/mapper/" + words[0], "/dev/" + words[i]);
                        break;
                      }
                    }
                  }
                }

                line = reader.ReadLine();
              }
            }
          }
          catch (Exception e)
          {
            // Any exception, including Add meeting a repeated set name, is logged at trace level
            // and the entries gathered so far are returned.
            _logger.TraceException(e, "Unable to parse multipath devices");
          }

          return resultPartitions;
        }
      }
    }

    /// <summary>
    /// Gets all partitions of the given file system type, or all partitions when no type is given.
    /// </summary>
    /// <returns>Dictionary object with the key being the partition path and the value being the uuid</returns>
    public static Dictionary<string, string> GetPartitionsByType(string partitionType = null, Dictionary<string, KeyValuePair<string, string>> allDevices = null)
    {
      if (allDevices == null)
      {
        allDevices = GetAllDevices();
      }

      if (string.IsNullOrEmpty(partitionType))
      {
        // Value.Key is each device's UUID token.
        return allDevices.ToDictionary(x => x.Key, x => x.Value.Key);
      }

      // The requested type is wrapped the way blkid prints it, e.g. swap becomes TYPE="swap", and
      // must match exactly, including case.
      var valueToCompare = "TYPE=\"" + partitionType + "\"";
      return allDevices.Where(p => string.CompareOrdinal(p.Value.Value, valueToCompare) == 0)
        .ToDictionary(x => x.Key, x => x.Value.Key);
    }

    public static bool IsFileSystemSupported(string fileSystemName)
    {
      // A case-insensitive substring search over the whole configured list string, so "XFS"
      // matches the default entry xfs; a null or empty name is never supported.
      return (!string.IsNullOrEmpty(fileSystemName) && GetSupportedFileSystems().ToLower().Contains(fileSystemName.ToLower()));
    }

    public static string GetSystemMountPoints()
    {
      // Double-checked lazy read: the configured value is cached, or the default list when the
      // setting is absent; an explicitly empty setting is cached as empty and so is read again on
      // every call.
      if (string.IsNullOrEmpty(_systemMountPoints))
      {
        lock (_lock)
        {
          if (string.IsNullOrEmpty(_systemMountPoints))
          {
            _systemMountPoints = ConfigurationManager.AppSettings["systemMountPoints"];
            if (_systemMountPoints == null)
            {
              _logger.Warn("Configuration Error: No value was specified in app.config for 'systemMountPoints'.  The default value will be used instead.");
              _systemMountPoints = "/etc, /usr, /opt, /srv, /var, /home, /root, /tmp, /sbin, /bin, /lib64, /lib";
            }

            _logger.Trace("_systemMountPoints = '{0}'", _systemMountPoints);
          }
        }
      }

      return _systemMountPoints;
    }

    public static List<string> GetListSystemMountPoints()
    {
      // Entries must be separated by a comma followed by a space; "/etc,/usr" stays a single
      // entry.
      return GetSystemMountPoints().Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries).ToList();
    }

    public static string GetSupportedFileSystems()
    {
      // Same lazy read as GetSystemMountPoints, with its own default list.
      if (string.IsNullOrEmpty(_supportedFileSystems))
      {
        lock (_lock)
        {
          if (string.IsNullOrEmpty(_supportedFileSystems))
          {
            _supportedFileSystems = ConfigurationManager.AppSettings["supportedFileSystems"];
            if (_supportedFileSystems == null)
            {
              _logger.Warn("Configuration Error: No value was specified in app.config for 'supportedFileSystems'.  The default value will be used instead.");
              _supportedFileSystems = "ext3, ext4, xfs, xvd, vfat, btrfs";
            }

            _logger.Trace("supportedFileSystems = '{0}'", _supportedFileSystems);
          }
        }
      }

      return _supportedFileSystems;
    }

    #endregion Static Helpers

    #region Public Helper Methods

    /// <summary>
    /// Sets Disk object of the partition/volume
    /// </summary>
    /// <param name="disk"></param>
    public void SetDisk(LinuxDisk disk)
    {
      // DriveType, GetDebugInfo and the name fallback in PopulatePartitionNumber all dereference
      // Disk, so it must be set before they are used.
      Disk = disk;
    }

    public string GetDebugInfo()
    {
      var debug = new StringBuilder();

      debug.AppendLine("[LinuxPartition: ");
      debug.AppendFormat("\tPartitionNumber={0}'\n", PartitionNumber);
      debug.AppendFormat("\tUniqueId='{0}'\n", UniqueId);
      debug.AppendFormat("\tFileSystem='{0}'\n", FileSystem);
      debug.AppendFormat("\tGuidName='{0}'\n", GuidName);
      debug.AppendFormat("\tIsSnapshot='{0}'\n", IsSnapshot);
      debug.AppendFormat("\tDisk='{0}'\n", Disk);
      // DriveType reads Disk.SysPath, so this line needs Disk to be set.
      debug.AppendFormat("\tDriveType='{0}'\n", DriveType);
      debug.AppendFormat("\tMountPoint='{0}'\n", MountPoint);
      debug.AppendFormat("\tVolumeSerialNumber='{0}'\n", VolumeSerialNumber);
      debug.AppendFormat("\tStartBlock='{0}'\n", StartBlock);
      debug.AppendFormat("\tStartByte='{0}'\n", StartByte);
      debug.AppendFormat("\tVolumeNumber='{0}'\n", VolumeNumber);
      debug.AppendFormat("\tSnapshotVolume='{0}'\n", SnapshotVolume);
      debug.AppendFormat("\tVolumeName='{0}']\n", VolumeName);

      return debug.ToString();
    }

    #endregion Public Helper Methods

    #region Linux Specific

    /// <summary>
    /// Looks up the file system UUID of a block device through udev.
    /// </summary>
    private static string GetFileSystemUuidOfDevice(string deviceName)
    {
      string uuid = string.Empty;
      // Enumerates udev's block subsystem and returns the ID_FS_UUID property of the first device
      // whose node equals deviceName; returns null when udev can't be created and an empty string
      // when nothing matches.
      IntPtr udev = LibUDev.udev_new();

      if (udev == IntPtr.Zero)
      {
        _logger.Warn("Unable to create UDEV instance");
        return null;
      }
      else
      {
        IntPtr enumerate = LibUDev.udev_enumerate_new(udev);
        LibUDev.udev_enumerate_add_match_subsystem(enumerate, "block");
        LibUDev.udev_enumerate_scan_devices(enumerate);

        for (IntPtr listEntry = LibUDev.udev_enumerate_get_list_entry(enumerate); listEntry != IntPtr.Zero; listEntry = LibUDev.udev_list_entry_get_next(listEntry))
        {
          var syspath = LibUDev.udev_list_entry_get_name(listEntry);
          IntPtr device = LibUDev.udev_device_new_from_syspath(udev, syspath);

          if (LibUDev.udev_device_get_devnode(device) == deviceName)
          {
            uuid = LibUDev.udev_device_get_property_value(device, "ID_FS_UUID");
            break;
          }
        }
      }

      return uuid;
    }

    private static bool IsUsingBlkidlibEnabled()
    {
      // The setting is read once per process; a missing or non-boolean value leaves the switch
      // off, and later configuration changes are not seen.
      if (!_usingBlkidlibChecked)
      {
        lock (_lock)
        {
          var enableUsingBlkidlibValue = ConfigurationManager.AppSettings["enableUsingBlkidlib"];
          var outValue = false;
          if (bool.TryParse(enableUsingBlkidlibValue, out outValue))
          {
            _usingBlkidlibEnabled = outValue;
          }
          _usingBlkidlibChecked = true;
        }
      }

      return _usingBlkidlibEnabled;
    }

    private static bool IsUsingMultipathEnabled()
    {
      // Same one-time read for the multipath switch, which MultipathPartitions checks before
      // running any command.
      if (!_usingMultipathChecked)
      {
        lock (_lock)
        {
          var enableUsingMultipathValue = ConfigurationManager.AppSettings["enableUsingMultipath"];
          var outValue = false;
          if (bool.TryParse(enableUsingMultipathValue, out outValue))
          {
            _usingMultipathEnabled = outValue;
          }
          _usingMultipathChecked = true;
        }
      }

      return _usingMultipathEnabled;
    }

    #endregion Linux Specific
  }
}
