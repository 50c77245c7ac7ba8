/*
 * Event payload carrying a single version string, supplied by the only constructor and serialized
 * under the data member name availableVersion within the shared API namespace.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.AutoUpdate
{
    [DataContract(Name = "autoUpdateEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]    
    public class AutoUpdateEventDetailsInfo : EventDetailsInfo
    {
        public AutoUpdateEventDetailsInfo(string version)
        {
            this.AvailableVersion = version;
        }

        [DataMember(Name = "availableVersion")]
        public string AvailableVersion { get; set; }
    }
}
