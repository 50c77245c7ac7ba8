/*
 * A set of volumes whose hash and text form do not depend on the order of the volumes.
 */
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Metadata.VolumeGroups
{
    [DataContract(
        Name = "volumeGroup",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeGroup
    {
        public VolumeGroup()
        {  
            Volumes = new VolumesCollection();
        }

        [DataMember (Name = "volumes", Order = 1)]
        public VolumesCollection Volumes { get; set; }

        public override int GetHashCode()
        {
            // XOR seeded with 17 ignores order: volume hashes 3 and 5 give 17^3^5 = 23 either way,
            // and an empty list gives 17.
            return Volumes.Aggregate (17, (hash, volume) => hash ^ volume.GetHashCode());
        }

        public override string ToString()
        {
            // Names are sorted before joining, so volumes named D: then C: print as "C:,D:" with
            // no spaces.
            return string.Join (",", Volumes.Select (x => x.Name.ToString()).OrderBy (x => x));
        }
    }

    [CollectionDataContract(
        Name = "volumeGroups",
        Namespace = "http://ralridor.com/management/api/2010/05",
        ItemName = "volumeGroup")]
    public class VolumeGroupsCollection : Collection<VolumeGroup>
    {
    }
}
