/*
 * Serializable exception derived from ReplayException, raised for an agent while replication is
 * running.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Agents
{
	[Serializable]
	public class ReplicationIsRunningException : ReplayException
	{
		/// <summary>
		/// With no message given, this takes its text from the CoreContractsLocalization resource
		/// UnableToFailOverAgentByReplication rather than a default.
		/// </summary>
		public ReplicationIsRunningException()
			: base(CoreContractsLocalization.UnableToFailOverAgentByReplication)
		{
		}

		public ReplicationIsRunningException(string message)
			: base(message)
		{
		}

		public ReplicationIsRunningException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected ReplicationIsRunningException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
