/*
 * Answers a start attempt for CommandId with whether that command is running and the commands
 * listed as blocking it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class TryStartCommandExecutionResponse
	{
		[DataMember]
		public string CommandId { get; set; }

		[DataMember]
		public bool CommandIsRunning { get; set; }

		[DataMember]
		public IEnumerable<BlockingCommandInfo> BlockingCommands { get; set; }
	}
}
