using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.CoreCallback
{
	/// <summary>
	/// Contains settings required to locate Replay Core by Replay Agent.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "It is required that return value is array by 2010 guidelines.")]
	[DataContract(Name = "coreCallbackRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class CoreCallbackRequest
	{
		/// <summary>
		/// Gets or sets the agent id.
		/// </summary>
		[DataMember(Name = "agentId")]
		public Guid AgentId
		{
			// This identifies which agent is calling back, so the Core can match the call to the
			// correct pairing.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the port of the Agent.
		/// </summary>
		[DataMember(Name = "port")]
		public string Port
		{
			// The port is carried as a string, not a number, so it is sent without checking its
			// range.
			get;
			set;
		}
	}
}
