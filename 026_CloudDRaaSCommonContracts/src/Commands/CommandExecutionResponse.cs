/*
 * Reports a command's execution status and a free-text message, keyed by CommandId, as a data
 * contract.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class CommandExecutionResponse
	{
		[DataMember]
		public string CommandId { get; set; }

		[DataMember]
		public ExecutionStatus ExecutionStatus { get; set; }

		[DataMember]
		public string ExecutionMessage { get; set; }
	}
}
