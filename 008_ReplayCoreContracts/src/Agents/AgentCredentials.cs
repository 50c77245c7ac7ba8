/*
 * Credentials data contract that adds, on top of BaseCredentials, a flag for using the core
 * service's own credentials; the copying constructor keeps that flag only when its source is
 * itself AgentCredentials.
 */
using System;
using Replay.Common.Contracts.Metadata;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Agents
{
    [Serializable]
    [DataContract(Name = "agentCredentials", Namespace = ServiceNS.ManagementService)]
    public class AgentCredentials : BaseCredentials
    {
        /// <summary>
        /// With EmitDefaultValue false, a false value is left out of the serialized output.
        /// </summary>
        [DataMember(Name = "useCoreServiceCredentials", EmitDefaultValue = false)]
        public bool UseCoreServiceCredentials { get; set; }

        public AgentCredentials() { }

        public AgentCredentials(BaseCredentials creds)
            : base(creds, true)
        {
            // For any other BaseCredentials source, the flag stays false.
            var agentCreds = creds as AgentCredentials;
            if (agentCreds != null)
                UseCoreServiceCredentials = agentCreds.UseCoreServiceCredentials;
        }
    }
}
