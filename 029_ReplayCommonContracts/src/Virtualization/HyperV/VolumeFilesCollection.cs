/*
 * Serializable collection of ProtectedFile items that compares as a set. Equals and GetHashCode
 * both depend on ProtectedFile's own Equals and GetHashCode, so changing those changes how these
 * collections compare.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    [CollectionDataContract(Name = "volumeFiles", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class VolumeFilesCollection : Collection<ProtectedFile>
    {
        #region Constructors

        public VolumeFilesCollection()
        {
        }

        /// <summary>
        /// ToList copies the sequence into a new list for the base to wrap. A null argument throws
        /// ArgumentNullException.
        /// </summary>
        public VolumeFilesCollection(IEnumerable<ProtectedFile> protectedFiles)
            : base(protectedFiles.ToList())
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Builds a set from this collection and checks that it holds exactly the other
        /// collection's items, so [a, b] equals [b, a, a]. Null, or any object that is not a
        /// VolumeFilesCollection, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as VolumeFilesCollection;
            return other != null &&
                   new HashSet<ProtectedFile>(this).SetEquals(other);
        }

        public override int GetHashCode()
        {
            // XOR ignores order to match Equals, and each distinct item counts once: [a, a, b]
            // hashes like [a, b].
            return this.Distinct().Aggregate(0, (current, protectedFile) => current ^ protectedFile.GetHashCode());
        }

        #endregion
    }
}
