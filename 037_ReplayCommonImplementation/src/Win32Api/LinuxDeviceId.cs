using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Mono.Unix;
using Replay.Logging;

namespace Replay.Common.Implementation.Win32Api
{
    /// <summary>
    /// Implementation of the Linux Device ID
    /// </summary>
    /// <remarks>
    /// http://en.wikipedia.org/wiki/Device_file#Linux_example
    /// </remarks>
    public struct LinuxDeviceId
    {
        #region PInvoke
        /// <summary>
        /// Calls the gnu_dev_major operating system function.
        /// </summary>
        /// <param name="dev_t">The dev_t.</param>
        /// <returns>The Linux device major number.</returns>
        [DllImport("libc", EntryPoint = "gnu_dev_major", SetLastError = true)]
        public static extern uint GetMajorSysCall(ulong dev_t);

        /// <summary>
        /// Calls the gnu_dev_minor operating system function.
        /// </summary>
        /// <param name="dev_t">The dev_t.</param>
        /// <returns>The Linux device minor number.</returns>
        [DllImport("libc", EntryPoint = "gnu_dev_minor", SetLastError = true)]
        public static extern uint GetMinorSysCall(ulong dev_t);

        #endregion
        private const uint MajorIde = 0x03;
        private const uint MajorLoopback = 0x07;
        private const uint MajorScsi0 = 0x08;
        private const uint MajorRaidMd = 0x09;
        private const uint MajorScsiCdrom = 0x0B;

        private static ReadOnlyCollection<uint> SupportedDevices = new ReadOnlyCollection<uint>(new System.Collections.Generic.List<uint> { MajorIde, MajorLoopback, MajorScsi0 });
        private static readonly LinuxDeviceId _empty = new LinuxDeviceId(0, 0);
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private uint _calculatedHashCode;

        /// <summary>
        ///     Initializes a new instance of the <see cref="LinuxDeviceId" /> class.
        /// </summary>
        /// <param name="devId">The dev ID.</param>
        /// <remarks>Device ID's in sys fs are stored in MAJOR:MINOR format</remarks>
        public LinuxDeviceId(String devId)
        {
            // Assigning a fresh default first is required because a struct constructor must assign
            // every field before using members; it also leaves the hash at zero if a throw
            // follows.
            this = new LinuxDeviceId();
            Major = 0;
            Minor = 0;
            _calculatedHashCode = 0;

            // An empty string is rejected with the same exception as null, so callers cannot tell
            // the two apart.
            if (String.IsNullOrEmpty(devId))
            {
                throw new ArgumentNullException("devId");
            }

            // The sysfs "dev" attribute holds "MAJOR:MINOR", e.g. "8:1"; anything without exactly
            // one colon is rejected.
            string[] pieces = devId.Split(':');

            if (pieces.Length != 2)
            {
                throw new ArgumentOutOfRangeException("devId");
            }

            uint major;
            uint minor;

            // Both halves must parse as unsigned; a trailing newline or sign makes TryParse fail
            // and the constructor throws.
            if (UInt32.TryParse(pieces[0], out major) &&
                UInt32.TryParse(pieces[1], out minor))
            {
                PopulateMembers(major, minor);
                return;
            }

            throw new ArgumentOutOfRangeException("devId");
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxDeviceId"/> class.
        /// </summary>
        /// <param name="major">The major id.</param>
        /// <param name="minor">The minor id.</param>
        public LinuxDeviceId(uint major, uint minor)
        {
            this = new LinuxDeviceId();
            PopulateMembers(major, minor);
        }

        /// <summary>
        /// Gets or sets the major.
        /// </summary>
        /// <value>
        /// The major.
        /// </value>
        public uint Major
        { get; set; }

        /// <summary>
        /// Gets or sets the minor.
        /// </summary>
        /// <value>
        /// The minor.
        /// </value>
        public uint Minor
        { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            // Major zero marks an unknown or empty id, so Empty and the zero id from FromPath both
            // report invalid.
            get { return Major != 0; }
        }

        public static LinuxDeviceId Empty
        {
            get { return _empty; }
        }

        /// <summary>
        /// Determines whether [is supported device type] [the specified major].
        /// </summary>
        /// <param name="major">The major.</param>
        /// <returns>
        ///   <c>true</c> if [is supported device type] [the specified major]; otherwise, <c>false</c>.
        /// </returns>
        [Obsolete("Not using this yet", true)]
        public static bool IsSupportedDeviceType(uint major)
        {
            if (major > 255)
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Invalid major number of {0}", major), "major");
            }
            return SupportedDevices.Contains(major);
        }

        /// <summary>
        /// Creates LinuxDeviceId from the device type (dev_t)
        /// </summary>
        /// <param name="dev_t">The dev_t.</param>
        /// <returns></returns>
        /// <remarks>The dev_t is pulled from the stat() Sys Call in unix</remarks>
        public static LinuxDeviceId FromDevT(long dev_t)
        {
            uint major = 0;
            uint minor = 0;

            try
            {
                major = GetMajorSysCall((ulong)dev_t);
                minor = GetMinorSysCall((ulong)dev_t);
            }
            catch (Exception ex)
            {
                _logger.DebugException(ex, "Failed to get linux device id from dev_t using syscalls. Trying to get it manually.");
                // When the libc calls fail, the old 16-bit dev_t layout is decoded by hand: bits
                // 8-15 give the major and the low byte plus bits 20-31 (shifted down) give the
                // minor. Example: dev_t 0x0801 gives major 8, minor 1.
                major = (((uint)dev_t) & 0xFF00) >> 8;
                // Operator precedence matters here: & binds tighter than |, so this is (low byte)
                // OR (bits shifted right by 8 and masked).
                minor = ((uint)dev_t) & 0xFF | (((uint)dev_t) >> 8) & 0xFFFF00;
            }

            return new LinuxDeviceId(major, minor);
        }

        /// <summary>
        ///     Creates a LinuxDeviceId from a file
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This is about how many lines")]
        public static LinuxDeviceId FromPath(String path)
        {
            UnixFileInfo fi = new UnixFileInfo(path);

            if (fi.Exists)
            {
                // For ordinary files and directories the id is the device holding them (st_dev);
                // for a block device node it is the device it stands for (st_rdev).
                if (fi.IsDirectory || fi.IsRegularFile)
                {
                    return FromDevT(fi.Device);
                }

                if (fi.IsBlockDevice)
                {
                    return FromDevT(fi.DeviceType);
                }
            }

            // Missing paths and other file types such as sockets or character devices yield the
            // invalid zero id instead of throwing.
            return new LinuxDeviceId(0, 0);
        }

        /// <summary>
        ///     Creates a LinuxDeviceId from a sysfs path
        /// </summary>
        /// <param name="sysPath">The sys fs path.</param>
        /// <returns>LinuxDeviceId class</returns>
        /// <remarks>
        ///     Path must exist and contain a 'dev' attribute containing MAJOR:MINOR device id's
        /// </remarks>
        public static LinuxDeviceId FromSysFs(String sysPath)
        {
            // Missing directories or attributes return Empty rather than throwing; a malformed
            // attribute value still throws from the string constructor.
            if (!Directory.Exists(sysPath))
            {
                _logger.Error("Directory '{0}' does not exist", sysPath);
                return Empty;
            }

            if (!File.Exists(Path.Combine(sysPath, "dev")))
            {
                _logger.Error("The dev attribute file in '{0}' does not exist", sysPath);
                return Empty;
            }

            return new LinuxDeviceId(SysFs.GetAttributeValue(sysPath, "dev"));
        }

        /// <summary>
        ///     Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///     <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise,
        ///     <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA2231:OverloadOperatorEqualsOnOverridingValueTypeEquals", Justification = "reference assigned")]
        public override Boolean Equals(Object obj)
        {
            // The type check keeps boxed values of other types from being cast, which would throw.
            if ((obj == null) || (GetType() != obj.GetType()))
            {
                return false;
            }

            LinuxDeviceId id = (LinuxDeviceId)obj;
            return (Major == id.Major) && (Minor == id.Minor);
        }

        /// <summary>
        ///     Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        ///     A hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is computed once in PopulateMembers; setting Major or Minor afterwards does
            // not update it, so equal ids may then hash differently.
            return (Int32)_calculatedHashCode;
        }

        /// <summary>
        ///     Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        ///     A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}:{1}", Major, Minor);
        }

        /// <summary>
        ///     Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        ///     The result of the operator.
        /// </returns>
        public static Boolean operator ==(LinuxDeviceId left, LinuxDeviceId right)
        {
            // Unlike Equals, the operators compare the current property values and never consult
            // the cached hash.
            return
                (left.Major == right.Major) &&
                (left.Minor == right.Minor);
        }

        /// <summary>
        ///     Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        ///     The result of the operator.
        /// </returns>
        public static bool operator !=(LinuxDeviceId left, LinuxDeviceId right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Implements the operator &lt;.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator <(LinuxDeviceId left, LinuxDeviceId right)
        {
            // Ordering is by major first, then minor, e.g. 8:16 is less than 9:0 and greater than
            // 8:1.
            return
                left.Major < right.Major ||
                (left.Major == right.Major && left.Minor < right.Minor);
        }

        /// <summary>
        /// Implements the operator &gt;.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator >(LinuxDeviceId left, LinuxDeviceId right)
        {
            return
                left.Major > right.Major ||
                (left.Major == right.Major && left.Minor > right.Minor);
        }

        /// <summary>
        /// Implements the operator &lt;=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator <=(LinuxDeviceId left, LinuxDeviceId right)
        {
            return left < right || left == right;
        }

        /// <summary>
        /// Implements the operator &gt;=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator >=(LinuxDeviceId left, LinuxDeviceId right)
        {
            return left > right || left == right;
        }

        private void PopulateMembers(uint major, uint minor)
        {
            Major = major;
            Minor = minor;
            //Compute hashcode
            _calculatedHashCode = ((major << 8) & 0xFF00) | (minor & 0xFF) | ((minor & 0xFFFF00) << 8);
        }
    }
}
