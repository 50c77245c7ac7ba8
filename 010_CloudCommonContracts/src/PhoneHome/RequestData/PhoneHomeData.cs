/*
 * Top-level phone-home request: a key, one core report and sequences of agent and hypervisor
 * reports, each a data contract from its own namespace.
 */
namespace Cloud.Common.Contracts.PhoneHome.RequestData
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Cloud.Common.Contracts.PhoneHome.RequestData.Agent;
    using Cloud.Common.Contracts.PhoneHome.RequestData.Core;
    using Cloud.Common.Contracts.PhoneHome.RequestData.Hypervisor;

    [DataContract]
    public class PhoneHomeData
    {

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public CorePhoneHomeData CoreData { get; set; }

        /// <summary>
        /// Left null when the message omits it, because no default is set before deserialization.
        /// </summary>
        [DataMember]
        public IEnumerable<AgentPhoneHomeData> AgentsData { get; set; }

        [DataMember]
        public IEnumerable<HypervisorPhoneHomeData> HypervisorsData { get; set; }
    }
}
