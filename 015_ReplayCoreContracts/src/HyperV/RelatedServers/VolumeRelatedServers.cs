/*
 * Links one volume, named by its GUID string, to the servers related to it and to the kind of
 * relation.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    [DataContract(Name = "volumeRelatedServers", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeRelatedServers
    {
        public VolumeRelatedServers()
        {
            // Starts with an empty server collection so a new instance can be filled in place. Its
            // wire name is serverNamesCollection.
            ServersInfoCollection = new ServerInfoCollection();
        }

        [DataMember(Name = "volumeGuidName")]
        public string VolumeGuidName { get; set; }
        [DataMember(Name = "serverNamesCollection")]
        public ServerInfoCollection ServersInfoCollection { get; set; }
        [DataMember(Name = "relationType")]
        public ServerRelationType RelationType { get; set; }
    }
}
