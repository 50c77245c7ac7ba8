/*
 * Names, by CommandId alone, the command that a keep-alive refers to.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class KeepAliveCommandRequest
	{
		[DataMember]
		public string CommandId { get; set; }
	}
}
