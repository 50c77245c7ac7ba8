using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Sql
{
	/// <summary>
	/// Represents object with parameters needed to check attachability of a database on an agent.
	/// </summary>
	[DataContract(Namespace = ServiceContractConstants.Core.ManagementNamespace, Name = "agentAttachabilityJobRequest")]
    public class AgentAttachabilityJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// <see cref="AttachabilitySettings" />
        /// </summary>
		[DataMember(Name = "attachabilitySettings")]
        public AttachabilitySettings AttachabilitySettings { get; set; }

        /// <summary>
        /// Agent machine name.
        /// </summary>
		[DataMember(Name = "agentName")]
        public string AgentName { get; set; }

        /// <summary>
        /// Is this Attachability check to be held on the Agent side.
        /// </summary>
        [DataMember(Name = "IsAgentSideAttachability")]
        public bool IsAgentSideAttachability { get; set; }
    }
}
