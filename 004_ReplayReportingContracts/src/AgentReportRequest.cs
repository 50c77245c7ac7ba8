/*
 * Report request for one agent, adding that agent's id to the start and end times inherited from
 * ReportRequestBase.
 */
namespace Replay.Reporting.Contracts
{
   using System;
   using System.Runtime.Serialization;

   [DataContract(Name = "agentReportRequest", Namespace = ManagementNamespace.Namespace)]
   public class AgentReportRequest : ReportRequestBase
   {
      [DataMember(Name = "agentId")]
      public Guid AgentId { get; set; }
   }
}
