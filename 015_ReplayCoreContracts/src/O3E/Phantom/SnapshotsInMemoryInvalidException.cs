/*
 * Serializable exception with the four usual constructors, including the protected one that
 * rebuilds the exception from SerializationInfo during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[Serializable]
	public class SnapshotsInMemoryInvalidException : Exception
	{
		public SnapshotsInMemoryInvalidException()
		{

		}

		public SnapshotsInMemoryInvalidException(string message)
			: base(message)
		{

		}

		public SnapshotsInMemoryInvalidException(string message, Exception innerException)
			: base(message, innerException)
		{

		}

		protected SnapshotsInMemoryInvalidException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{

		}
	}
}
