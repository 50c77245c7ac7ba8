using System;
using System.Configuration;
using System.IO;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Logging;
using DriveType = Replay.Common.Contracts.Win32Api.NativeTypes.DriveType;

namespace Replay.Common.Implementation.Win32Api
{
    /// <summary>
    /// Represents a block device attached to a Linux computer that is described by entries
    /// in the /proc/partitions file with accompanying sysfs pseudofiles.
    /// </summary>
    public abstract class LinuxBlockDevice : IComparable<LinuxBlockDevice>
    {
        /// <summary>
        /// Shared by all instances and derived types, so log entries are tagged with this base
        /// class.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Cached result of the removable-media setting. The setting is read from configuration
        /// only once per process, so later changes to the config are not seen.
        /// </summary>
        private static bool _protectionRemovableMediaEnabled = false;
        private static bool _protectionRemovableMediaChecked = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxBlockDevice" /> class.
        /// </summary>
        public LinuxBlockDevice()
        {
            DeviceId = LinuxDeviceId.Empty;
        }

        /// <summary>
        /// Name of the block device as defined under /dev
        /// </summary>
        public virtual string Name { get; protected set; }

        /// <summary>
        /// Gets or sets the absolute path to the device special file without any /dev directories
        /// or other prefixes. Equivalent to block device name.
        /// </summary>
        public virtual string DevicePath { get; protected set; }

        /// <summary>
        /// Gets the absolute path to the device special file.
        /// </summary>
        public virtual string DeviceFullPath { get; protected set; }

        /// <summary>
        /// Gets or sets the absolute path to the block device's representation in sysfs
        /// </summary>
        public virtual string SysPath { get; protected set; }

        /// <summary>
        /// Gets or sets the device major/minor identifier pair
        /// </summary>
        public virtual LinuxDeviceId DeviceId { get; protected set; }

        /// <summary>
        /// Geometry information obtained from physical properties defined by the device driver (such as a disk controller)
        /// </summary>
        public virtual DiskGeometryInfo Geometry { get; protected set; }

        /// <summary>
        /// Volume label if present on a Disk device or file system with a volume label
        /// </summary>
        public virtual string Label { get; protected set; }

        /// <summary>
        /// Needs Geometry to be set first, or this throws a NullReferenceException.
        /// </summary>
        public virtual uint SectorSize
        {
            get { return Geometry.BytesPerSector; }
        }

        /// <summary>
        /// Needs Geometry to be set and BytesPerSector to be non-zero. For example, a capacity of
        /// 1048576 with 512-byte sectors gives 2048 blocks.
        /// </summary>
        public virtual ulong NumberOfBlocks
        {
            get { return Geometry.Capacity / Geometry.BytesPerSector; }
        }

        public virtual ulong NumberOfBytes
        {
            get { return Geometry.Capacity; }
        }

        /// <summary>
        ///     Gets the capacity in bytes.
        /// </summary>
        public static ulong GetCapacity(string sysPath, uint blockSize)
        {
            // The sysfs "size" attribute holds a count of blocks, not bytes. With a count of 2048
            // and a blockSize of 512, the capacity is 1048576 bytes.
            ulong blocks = 0;

            if (File.Exists(Path.Combine(sysPath, "size")) && ulong.TryParse(SysFs.GetAttributeValue(sysPath, "size"), out blocks))
                return blocks * blockSize;

            // A missing or non-numeric size is logged and reported as 0, not thrown, so callers
            // must treat 0 as unknown.
            _logger.Error("Could not calculate capacity for '{0}' from '{1}' attribute file", sysPath, "size");
            return 0;
        }

        /// <summary>
        /// Drive type.
        /// </summary>
        public virtual DriveType DriveType
        {
            // This is read from sysfs on every access and is not cached.
            get { return GetDriveType(SysPath); }
        }

        /// <summary>
        /// Any media type other than RemovableMedia, including Unknown, is reported as Fixed.
        /// </summary>
        protected virtual DriveType GetDriveType(string diskSysPath)
        {
            if (GetMediaType(diskSysPath) == MediaType.RemovableMedia)
                return DriveType.DriveRemovable;

            return DriveType.DriveFixed;
        }

        protected static MediaType GetMediaType(string sysPath)
        {
            // In sysfs, "removable" holds 1 for a removable device and 0 for a fixed one.
            var removable = 0;

            // Determine if device is removable
            // 1 - the device is removable
            // 0 - the device is not removable
            if (File.Exists(Path.Combine(sysPath, "removable")) && int.TryParse(SysFs.GetAttributeValue(sysPath, "removable"), out removable))
            {
                // A device flagged as removable is still treated as fixed when the removable-media
                // protection setting is on or when the device belongs to a physical RAID.
                if (removable != 0 && !IsProtectionRemovableMediaEnabled() && !LinuxDisk.IsSysDevicePhysicalRaid(sysPath))
                {
                    return MediaType.RemovableMedia;
                }

                return MediaType.FixedMedia;
            }

            // Unknown is returned only when the file is missing or its value is not an integer.
            _logger.Trace("No 'removable' file with valid value in syspath of {0}", sysPath);
            return MediaType.Unknown;
        }

        public override bool Equals(object obj)
        {
            // The runtime types must match exactly, so a partition and a disk with the same
            // DeviceId are not equal.
            if (obj == null || GetType() != obj.GetType())
                return false;

            var other = (LinuxBlockDevice)obj;
            return DeviceId == other.DeviceId;
        }

        /// <summary>
        /// This stays consistent with Equals because both use only DeviceId.
        /// </summary>
        public override int GetHashCode()
        {
            return DeviceId.GetHashCode();
        }

        public override string ToString()
        {
            return DeviceId.ToString();
        }

        /// <summary>
        /// Defines the == operator.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(LinuxBlockDevice left, LinuxBlockDevice right)
        {
            // Two null references are equal, and null is never equal to an instance.
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.Equals(right);
        }

        /// <summary>
        /// Defines the != operator.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(LinuxBlockDevice left, LinuxBlockDevice right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);

            return !left.Equals(right);
        }

        /// <summary>
        /// Defines the &lt; operator.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator <(LinuxBlockDevice left, LinuxBlockDevice right)
        {
            // Null is ordered before any instance here. CompareTo is not used when left is null.
            if (left == null)
                return right != null;

            return left.CompareTo(right) < 0;
        }

        /// <summary>
        /// Defines the &lt;= operator.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator <=(LinuxBlockDevice left, LinuxBlockDevice right)
        {
            // When left is null, the result is true whatever right is.
            if (left == null)
                return true;

            return left.CompareTo(right) <= 0;
        }

        /// <summary>
        /// Defines the &gt; operator.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator >(LinuxBlockDevice left, LinuxBlockDevice right)
        {
            // When left is null, the result is always false.
            if (left == null)
                return false;

            return left.CompareTo(right) > 0;
        }

        /// <summary>
        /// Defines the &gt;= operator.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator >=(LinuxBlockDevice left, LinuxBlockDevice right)
        {
            // When left is null, the result is true only if right is also null.
            if (left == null)
                return right == null;

            return left.CompareTo(right) >= 0;
        }

        /// <summary>
        /// Compares the current object with another object of the same type.
        /// </summary>
        /// <returns>
        /// A value that indicates the relative order of the objects being compared. The return value has the following meanings:
        /// <list type="table">
        /// <listheader>
        /// <term>Value</term>
        /// <description>Meaning</description>
        /// </listheader><item>
        /// <term>Less than zero</term>
        /// <description>This object is less than the <paramref name="other" /> parameter.</description>
        /// </item><item>
        /// <term>Zero</term>
        /// <description>This object is equal to <paramref name="other" />.</description>
        /// </item><item>
        /// <term>Greater than zero</term>
        /// <description>This object is greater than <paramref name="other" />.</description>
        /// </item></list>
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public int CompareTo(LinuxBlockDevice other)
        {
            // Compared with null, an instance reports itself as less than null, so it sorts ahead
            // of null in CompareTo-based sorts.
            if (other == null) return -1;

            if (DeviceId == other.DeviceId) return 0;

            // Ordering depends only on DeviceId. Name and path are ignored.
            return DeviceId > other.DeviceId ? 1 : -1;
        }

        /// <summary>
        /// A missing or unparsable setting leaves protection off, and the check is not repeated on
        /// later calls.
        /// </summary>
        private static bool IsProtectionRemovableMediaEnabled()
        {
            if (!_protectionRemovableMediaChecked)
            {
                var enableProtectionRemovableMedia = ConfigurationManager.AppSettings["enableProtectionRemovableMedia"];
                var result = false;
                if (bool.TryParse(enableProtectionRemovableMedia, out result))
                {
                    _protectionRemovableMediaEnabled = result;
                }
                _protectionRemovableMediaChecked = true;
            }
            return _protectionRemovableMediaEnabled;
        }
    }
}
