/*
 * Serializable list of storage profiles, written as "pbmStorageProfiles" with one
 * "pbmStorageProfile" element per item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Common.Contracts.Metadata
{
    [CollectionDataContract(
        Name = "pbmStorageProfiles",
        Namespace = "http://ralridor.com/management/api/2010/05",
        ItemName = "pbmStorageProfile")]
    public class PbmStorageProfileCollection : Collection<PbmStorageProfile>
    {
        public PbmStorageProfileCollection()
        {
        }

        public PbmStorageProfileCollection(IEnumerable<PbmStorageProfile> pbmObjectStorageProfiles)
        {
            // Appends the given items in order through the AddRange extension; the parameter name
            // is kept as declared.
            this.AddRange(pbmObjectStorageProfiles);
        }
    }
}
