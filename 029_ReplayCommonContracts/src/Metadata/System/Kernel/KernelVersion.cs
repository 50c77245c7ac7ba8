/*
 * Parses a Linux kernel release string into a vanilla x.y.z version plus a numeric patch, and
 * keeps the trimmed original text as FullName. The string constructor accepts a leading "x.y.z-"
 * or "x.y.z." form, and any other text yields 0.0.0 with patch 0. Current is computed once, when
 * the type is initialized, from /proc/sys/kernel/osrelease, and falls back to parsing "Unknown" if
 * the read throws. Equality and hashing combine the vanilla version, the patch and the full name.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Replay.Common.Contracts.Metadata.System.Kernel
{
    [Serializable]
    [DataContract(Name = "kernelVersion", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class KernelVersion
    {
        public KernelVersion()
        {
            this.FullName = string.Empty;
            this.VanillaVersion = new VanillaKernelVersion();
            this.Patch = 0;
        }

        /// <summary>
        /// Null or whitespace input leaves every property unset, so FullName and VanillaVersion
        /// stay null and Patch stays 0. The default constructor differs: it sets an empty name and
        /// a 0.0.0 version.
        /// </summary>
        public KernelVersion(string fullName)
        {
            if (!string.IsNullOrWhiteSpace(fullName))
            {
                // Trims the trailing newline that a file read such as osrelease carries, along
                // with tabs and spaces, before matching.
                this.FullName = fullName.TrimEnd('\n', '\t', ' ');

                // Example: "3.10.0-957.el7.x86_64" gives groups 3, 10, 0 and "957", because \w+
                // stops at the next dot, so the patch is 957. For "4.15.0-generic" the fourth
                // group is "generic".
                var sourceVersionPattern = new Regex(@"^(\d+)\.(\d+)\.(\d+)[\-\.](\w+)");

                var sourceVersionMatcher = sourceVersionPattern.Match(this.FullName);

                if (sourceVersionMatcher.Success)
                {
                    this.VanillaVersion = new VanillaKernelVersion
                    {
                        Version = short.Parse(sourceVersionMatcher.Groups[1].Value, CultureInfo.InvariantCulture),
                        MajorRevision = short.Parse(sourceVersionMatcher.Groups[2].Value, CultureInfo.InvariantCulture),
                        MinorRevision = short.Parse(sourceVersionMatcher.Groups[3].Value, CultureInfo.InvariantCulture)
                    };

                    short patch = 0;

                    // TryParse writes 0 when it fails, so a non-numeric suffix such as "generic",
                    // or one beyond the short range, leaves Patch at 0.
                    short.TryParse(sourceVersionMatcher.Groups[4].Value, out patch);

                    this.Patch = patch;
                }
                else
                {
                    this.VanillaVersion = new VanillaKernelVersion
                    {
                        Version = 0,
                        MajorRevision = 0,
                        MinorRevision = 0
                    };

                    this.Patch = 0;
                }
            }
        }

        /// <summary>
        /// Vanilla kernel version from kernel.org 
        /// </summary>
        [DataMember(Order = 1)]
        public VanillaKernelVersion VanillaVersion { get; set; }

        /// <summary>
        /// Kernel patch, 0 for vanilla version
        /// </summary>
        [DataMember(Order = 2)]
        public short Patch { get; set; }

        /// <summary>
        /// Uncetificate linux kernel full version
        /// </summary>
        [DataMember(Order = 3)]
        public string FullName { get; set; }

        /// <summary>
        /// Linux kernel version on current system
        /// </summary>
        public static KernelVersion Current => _current;

        public static bool operator ==(KernelVersion left, KernelVersion right)
        {
            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null || (object)right == null)
                return false;

            // VanillaVersion is compared with its own == operator, which treats two nulls as
            // equal. FullName is compared with ordinal string equality.
            return left.VanillaVersion == right.VanillaVersion
                   && left.Patch == right.Patch
                   && left.FullName == right.FullName;
        }

        public static bool operator !=(KernelVersion left, KernelVersion right)
        {
            return !(left == right);
        }

        public bool Equals(KernelVersion other)
        {
            // A null argument returns false before the operator runs, so Equals(null) never
            // reports equality.
            return !ReferenceEquals(other, null) && this == other;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as KernelVersion);
        }

        public override int GetHashCode()
        {
            // The null-conditional covers instances built from null or whitespace text, whose
            // VanillaVersion is null. Null or empty FullName likewise contributes 0.
            var hash = this.VanillaVersion?.GetHashCode() ?? 0;
            hash ^= this.Patch.GetHashCode();
            return hash ^ (!string.IsNullOrEmpty(this.FullName) ? this.FullName.GetHashCode() : 0);
        }

        public override string ToString()
        {
            return this.FullName;
        }

        #region Implementation

        /// <summary>
        /// Kernel version on current system
        /// </summary>
        private static readonly KernelVersion _current = GetCurrent();

        /// <summary>
        /// Any exception from the read, for example on a system without /proc, is swallowed. The
        /// result is then a version whose FullName is "Unknown" and whose numbers are all 0, since
        /// "Unknown" does not match the pattern.
        /// </summary>
        private static KernelVersion GetCurrent()
        {
            try
            {
                return new KernelVersion(File.ReadAllText("/proc/sys/kernel/osrelease"));
            }
            catch (Exception)
            {
                // could not get it
            }
            return new KernelVersion("Unknown");
        }

        #endregion
    }
}
