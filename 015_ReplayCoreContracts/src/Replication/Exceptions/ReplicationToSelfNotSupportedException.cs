/*
 * A ReplicationException type with the four standard exception constructors. Each constructor
 * passes its arguments to the base unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Exceptions
{
	[Serializable]
	public class ReplicationToSelfNotSupportedException : ReplicationException
	{
		public ReplicationToSelfNotSupportedException() 
		{
		}

		public ReplicationToSelfNotSupportedException(string message)
			: base(message)
		{
		}

		public ReplicationToSelfNotSupportedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// The [Serializable] type needs this constructor so that runtime serialization can rebuild
		/// it.
		/// </summary>
		protected ReplicationToSelfNotSupportedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
