using System.Runtime.Serialization;

namespace Replay.Common.Contracts.ServiceHost
{
	/// <summary>
	/// Describes the agent port change request.
	/// </summary>
	[DataContract(Name = "agentPortChangeRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class AgentPortChangeRequest
	{
		/// <summary>
		/// Gets or sets the new port number.
		/// </summary>
		[DataMember(Name = "newPortNumber")]
		public uint NewPortNumber { get; set; }
	}
}
