/*
 * An exclusion entry that pairs a path with the volume it applies to. Equality is by value over
 * both fields, so entries can be compared, hashed and used in set operations such as Except.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Transfer
{
    [Serializable]
    [DataContract(Name = "excludedFileAndFolder",
        Namespace = Namespaces.ApiProtocol2010_05)]
    public class ExcludedFileAndFolder
    {
        [DataMember(Name = "excludedFileAndFolderPath", Order = 1)]
        public string ExcludedFileAndFolderPath { get; set; }
        [DataMember(Name = "volumeName", Order = 2)]
        public VolumeName VolumeName { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The types must match exactly, so a subclass instance never equals a base instance,
            // even when both fields agree.
            if (obj.GetType() != GetType()) return false;
            return Equals((ExcludedFileAndFolder)obj);
        }

        public override int GetHashCode()
        {
            // Combines the two field hashes using the multiplier 397. A null path and an empty
            // path both contribute 0, as does a null VolumeName.
            return (((17*397) ^ (!string.IsNullOrEmpty(ExcludedFileAndFolderPath)
                ? ExcludedFileAndFolderPath.GetHashCode()
                : 0))*397) ^ (VolumeName != null ? VolumeName.GetHashCode() : 0);
        }

        public static bool operator ==(ExcludedFileAndFolder left, ExcludedFileAndFolder right)
        {
            // Static object.Equals returns true when both sides are null and false when only one
            // is. Otherwise it defers to the override above.
            return Equals(left, right);
        }

        public static bool operator !=(ExcludedFileAndFolder left, ExcludedFileAndFolder right)
        {
            return !Equals(left, right);
        }

        protected bool Equals(ExcludedFileAndFolder other)
        {
            // Paths are compared as ordinal, case-sensitive strings. VolumeName uses ==, which is
            // reference equality unless VolumeName defines its own operator. When called through
            // Equals(object), other is never null.
            return ExcludedFileAndFolderPath == other.ExcludedFileAndFolderPath && VolumeName == other.VolumeName;
        }
    }
}
