/*
 * Most specific attachability failure in this chain, below the database-level exception; the
 * constructors forward unchanged and add no state, the protected one serving runtime
 * deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Sql
{
	[Serializable]
	public class DatabaseFileIsMissedException : DatabaseAttachabilityCheckFailedException
	{
		public DatabaseFileIsMissedException()
		{
		}

		public DatabaseFileIsMissedException(string message)
			: base(message)
		{
		}

		public DatabaseFileIsMissedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected DatabaseFileIsMissedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
