/*
 * Exception for an agent group that cannot be found. It derives from
 * ReplayObjectNotFoundException, so handlers of that base type catch it too. The protected
 * constructor rebuilds the exception during serialization.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Agents.Groups
{
	[Serializable]
	public class AgentsGroupNotFoundException : ReplayObjectNotFoundException
	{
		public AgentsGroupNotFoundException(string message)
			: base(message)
		{ }

		public AgentsGroupNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		public AgentsGroupNotFoundException()
			: base()
		{}

		protected AgentsGroupNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
