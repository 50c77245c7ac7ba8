/*
 * Holds a three-part kernel version with value equality and ordering. FromString parses a dotted
 * "x.y.z" string; any other shape or any non-numeric part gives 0.0.0 instead of an error. The
 * ordering compares Version, then MajorRevision, then MinorRevision. The operator > treats a null
 * left side as never greater and a null right side as smaller than any instance, and the other
 * ordering operators are built from > and ==.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;

namespace Replay.Common.Contracts.Metadata.System.Kernel
{
    [Serializable]
    [DataContract(Name = "vanillaKernelVersion", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VanillaKernelVersion
    {
        /// <summary>
        /// Vanilla kernel version (usually "2" or "3") 
        /// </summary>
        [DataMember(Order = 1)]
        public short Version { get; set; }

        /// <summary>
        /// Vanilla kernel major revision ("6" for 2.6.xx, "30" for 3.30.1) 
        /// </summary>
        [DataMember(Order = 2)]
        public short MajorRevision { get; set; }

        /// <summary>
        /// Vanilla kernel minor revision 
        /// </summary>
        [DataMember(Order = 3)]
        public short MinorRevision { get; set; }

        /// <summary>
        /// Create instance of VanillaKernelVersion from string
        /// </summary>
        public static VanillaKernelVersion FromString(string data)
        {
            var tokens = data.Split('.');

            if (tokens.Length != 3)
            {
                return new VanillaKernelVersion
                {
                    Version = 0,
                    MajorRevision = 0,
                    MinorRevision = 0
                };
            }
            
            short version, majorRevision, minorRevision = 0;

            // Any token that does not parse as a short, such as "0-957" or "40000", also gives
            // 0.0.0. The short-circuit stops at the first failing token.
            if (!short.TryParse(tokens[0], out version) || !short.TryParse(tokens[1], out majorRevision) ||
                !short.TryParse(tokens[2], out minorRevision))
            {
                return new VanillaKernelVersion
                {
                    Version = 0,
                    MajorRevision = 0,
                    MinorRevision = 0
                };
            }

            return new VanillaKernelVersion
            {
                Version = version,
                MajorRevision = majorRevision,
                MinorRevision = minorRevision
            };
        }

        public static bool operator ==(VanillaKernelVersion left, VanillaKernelVersion right)
        {
            if ((object)left == null && (object)right == null)
                return true;

            if ((object)left == null || (object)right == null)
                return false;

            return left.Version == right.Version
                   && left.MajorRevision == right.MajorRevision
                   && left.MinorRevision == right.MinorRevision;
        }

        public static bool operator !=(VanillaKernelVersion left, VanillaKernelVersion right)
        {
            return !(left == right);
        }

        public static bool operator >(VanillaKernelVersion left, VanillaKernelVersion right)
        {
            if ((object)left == null)
                return false;

            if ((object)right == null)
                return true;

            // Example: 3.10.0 > 2.6.32 is true on the first clause, because Version differs.
            // 3.10.1 > 3.10.0 is true only through the third clause, after both earlier parts tie.
            return left.Version > right.Version ||
                   (left.Version == right.Version && left.MajorRevision > right.MajorRevision) ||
                   (left.Version == right.Version && left.MajorRevision == right.MajorRevision &&
                    left.MinorRevision > right.MinorRevision);
        }

        public static bool operator >=(VanillaKernelVersion left, VanillaKernelVersion right)
        {
            // Two nulls give true through ==, while a null left side against an instance gives
            // false.
            return (left > right) || (left == right);
        }

        public static bool operator <(VanillaKernelVersion left, VanillaKernelVersion right)
        {
            // Swaps the arguments of >, so a null left side is smaller than any instance and a
            // null right side is never greater. Two nulls give false here and in >, but true in <=
            // and >= through ==.
            return right > left;
        }

        public static bool operator <=(VanillaKernelVersion left, VanillaKernelVersion right)
        {
            return (right > left) || (left == right);
        }

        public bool Equals(VanillaKernelVersion other)
        {
            return !ReferenceEquals(other, null) && this == other;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as VanillaKernelVersion);
        }

        public override int GetHashCode()
        {
            // XOR of the three parts does not depend on their order, so 1.2.3 and 3.2.1 hash
            // alike. Equals still tells them apart.
            return this.Version.GetHashCode() 
                   ^ this.MinorRevision.GetHashCode()
                   ^ this.MajorRevision.GetHashCode();
        }

        public override string ToString()
        {
            // Always prints three numbers, so a failed parse shows as "0.0.0".
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Version, MajorRevision, MinorRevision);
        }
    }
}
