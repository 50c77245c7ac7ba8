/*
 * Holds the file exclusion options. These are a use-defaults flag, switches for deleted blocks,
 * swap files and subdirectories, and a list of excluded paths, serialized in a fixed member order.
 * Equality compares all four flags and then the path list element by element in order, and the ==
 * and != operators use that same value comparison.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Transfer
{
    [Serializable]
    [DataContract(Name = "excludedFilesSettings",
        Namespace = Namespaces.ApiProtocol2010_05)]
    public class ExcludedFilesSettings
    {
        #region Constants
        public const string MetadataName = "ExcludedFilesSettings";
        #endregion

        public ExcludedFilesSettings()
        {
            // Starting the list empty rather than null lets Equals and the LINQ calls in
            // ExcludedFilesConstants enumerate it. New instances use default settings, with every
            // exclusion switch off.
            ExcludedFilesAndFolders = new ExcludedFileAndFolderCollection();
            UseDefaultSettings = true;
        }

        #region DataMember
        [DataMember(Name = "useDefaultSettings", Order = 1)]
        public bool UseDefaultSettings { get; set; }
        [DataMember(Name = "isExcludeDeletedBlocks", Order = 2)]
        public bool IsExcludeDeletedBlocks { get; set; }
        [DataMember(Name = "isExcludeSwapFiles", Order = 3)]
        public bool IsExcludeSwapFiles { get; set; }
        [DataMember(Name = "isExcludeSubdirectories", Order = 4)]
        public bool IsExcludeSubdirectories { get; set; }
        [DataMember(Name = "excludedFilesAndFolders", Order = 5)]
        public ExcludedFileAndFolderCollection ExcludedFilesAndFolders { get; set; }
        #endregion

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The types must match exactly, so a subclass instance with the same values is never
            // equal to a base instance.
            if (obj.GetType() != GetType()) return false;
            return Equals((ExcludedFilesSettings)obj);
        }

        public override int GetHashCode()
        {
            // Folds the four flags together using the multiplier 397, then mixes in the list's own
            // GetHashCode. A null list contributes 0.
            return ((((((IsExcludeDeletedBlocks.GetHashCode()*397) ^ IsExcludeSwapFiles.GetHashCode())*397) ^ UseDefaultSettings.GetHashCode())*397) ^ IsExcludeSubdirectories.GetHashCode())*397 ^ (ExcludedFilesAndFolders != null ? ExcludedFilesAndFolders.GetHashCode() : 0);
        }

        public static bool operator ==(ExcludedFilesSettings left, ExcludedFilesSettings right)
        {
            // Static object.Equals treats two nulls as equal and a single null as unequal, then
            // calls the override.
            return Equals(left, right);
        }

        public static bool operator !=(ExcludedFilesSettings left, ExcludedFilesSettings right)
        {
            return !Equals(left, right);
        }

        protected bool Equals(ExcludedFilesSettings other)
        {
            // SequenceEqual compares the entries pairwise using ExcludedFileAndFolder.Equals, so
            // [A,B] and [B,A] are unequal. It throws ArgumentNullException if either list is null.
            return IsExcludeDeletedBlocks.Equals(other.IsExcludeDeletedBlocks) && IsExcludeSwapFiles.Equals(other.IsExcludeSwapFiles) && UseDefaultSettings.Equals(other.UseDefaultSettings) && IsExcludeSubdirectories.Equals(other.IsExcludeSubdirectories) &&
                   ExcludedFilesAndFolders.SequenceEqual(other.ExcludedFilesAndFolders);
        }
    }
}
