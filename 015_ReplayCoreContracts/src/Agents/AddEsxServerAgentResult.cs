using System;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents add ESX server agent result 
    /// </summary>
    [DataContract(Name = "addEsxServerAgentResult", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AddEsxServerAgentResult      
    {
        /// <summary>
        /// Summary of the added server agent; child virtual machine agents are added by a separate
        /// job.
        /// </summary>
        [DataMember(Name = "agentInfoSummary")]
        public AgentInfoSummary AgentInfoSummary
        {
            // Use the job id below to track progress and get results of that job.
            get;
            set;
        }
        /// <summary>
        /// Server job identifier. Could be used later to monitor progress and get results
        /// </summary>
        [DataMember(Name = "jobId")]
        public Guid AddEsxVirtualMachineAgentsJobId { get; set; }
     
    }
}
