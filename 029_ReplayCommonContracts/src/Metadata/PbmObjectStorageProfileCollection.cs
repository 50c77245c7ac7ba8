/*
 * Serializable list of object storage profiles, written as "pbmObjectStorageProfiles" with one
 * "pbmObjectStorageProfile" element per item.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

using Replay.Common.Contracts.CollectionAlgorithms;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Metadata
{
    [CollectionDataContract(
        Name = "pbmObjectStorageProfiles",
        Namespace = "http://ralridor.com/management/api/2010/05",
        ItemName = "pbmObjectStorageProfile")]
    public class PbmObjectStorageProfileCollection : Collection<PbmObjectStorageProfile>
    {
        public PbmObjectStorageProfileCollection()
        {
        }

        /// <summary>
        /// Starts empty, then appends the given profiles in enumeration order through the AddRange
        /// extension from CollectionAlgorithms.
        /// </summary>
        public PbmObjectStorageProfileCollection(IEnumerable<PbmObjectStorageProfile> pbmObjectStorageProfiles)
        {
            this.AddRange(pbmObjectStorageProfiles);
        }
    }
}
