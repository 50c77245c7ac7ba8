/*
 * Identifies a command by id, type and execution status, as listed in
 * TryStartCommandExecutionResponse.BlockingCommands.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class BlockingCommandInfo
	{
		[DataMember]
		public CommandWorkItemType CommandType { get; set; }
		[DataMember]
		public ExecutionStatus Status { get; set; }
		[DataMember]
		public string CommandId { get; set; }
	}
}
