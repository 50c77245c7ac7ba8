/*
 * Identifies a SQL Server instance by name, version enum and version string, and gives it value
 * equality. Equals forwards to ==, which rejects pairs whose hash codes differ before it compares
 * the fields. GetHashCode skips null and empty strings, which matches == treating them alike.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    [DataContract(Name = "instanceBase", Namespace = Constants.ManagementApiContractNamespace)]
    public class InstanceBase
    {
        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }
        [DataMember(Name = "version", Order = 2)]
        public SqlServerVersion Version { get; set; }
        [DataMember(Name = "versionNumber", Order = 3)]
        public string VersionNumber { get; set; }

        /// <summary>
        /// Null handling matches DatabaseBase. Non-null values are equal when their Version, Name
        /// and VersionNumber match, with null and empty strings treated alike.
        /// </summary>
        public static bool operator ==(InstanceBase instanceBaseLeft, InstanceBase instanceBaseRight)
        {
            if (((object)instanceBaseLeft == null) && ((object)instanceBaseRight == null))
            {
                return true;
            }

            if (((object)instanceBaseLeft == null) || ((object)instanceBaseRight == null))
            {
                return false;
            }

            // Unequal hashes prove that some field differs, so this returns false early. Equal
            // hashes still need the field checks below because different values can collide.
            if (!Equals(instanceBaseLeft.GetHashCode(), instanceBaseRight.GetHashCode()))
            {
                return false;
            }

            // With ?? string.Empty, a null Name and an empty Name compare equal. For example, Name
            // null against Name "" gives "" == "", which is true.
            return instanceBaseLeft.Version == instanceBaseRight.Version
                && (instanceBaseLeft.Name ?? string.Empty) == (instanceBaseRight.Name ?? string.Empty)
                && (instanceBaseLeft.VersionNumber ?? string.Empty) == (instanceBaseRight.VersionNumber ?? string.Empty);
        }

        public static bool operator !=(InstanceBase instanceBaseLeft, InstanceBase instanceBaseRight)
        {
            return !(instanceBaseLeft == instanceBaseRight);
        }

        public override bool Equals(object obj)
        {
            // A non-InstanceBase argument becomes null through the cast. Because this is not null,
            // == then returns false.
            return this == obj as InstanceBase;
        }

        public override int GetHashCode()
        {
            // Name and VersionNumber are XORed in only when they are non-empty. Null and ""
            // therefore add nothing, so values that == treats as equal get the same hash.
            int hashCode = Version.GetHashCode();

            if (!string.IsNullOrEmpty(Name))
            {
                hashCode ^= Name.GetHashCode();
            }

            if (!string.IsNullOrEmpty(VersionNumber))
            {
                hashCode ^= VersionNumber.GetHashCode();
            }

            return hashCode;
        }
    }
}
