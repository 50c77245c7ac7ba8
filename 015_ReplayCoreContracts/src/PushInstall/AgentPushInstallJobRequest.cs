/*
 * Child job request to push-install an agent onto one target machine.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.PushInstall
{
    [DataContract(Name = "agentPushInstallJobRequest", Namespace = XmlIds.SchemaNamespace)]
    public class AgentPushInstallJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "targetMachine")]
        public PushInstallMachine TargetMachine { get; set; }
    }
}
