/*
 * Pairs a command id with a CommandStatus to end that command's execution, as a data contract.
 */
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Commands;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class EndCommandExecutionRequest
	{
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public CommandStatus CommandStatus { get; set; }
	}
}
