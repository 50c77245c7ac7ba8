/*
 * Custom exception with the standard constructor set; the protected SerializationInfo constructor
 * pairs with [Serializable] so instances can be deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.ServiceHost.Contracts.Configuration
{
	[Serializable]
	public class TypesMismatchException : Exception
	{
		public TypesMismatchException()
		{
		}

		public TypesMismatchException(string message) : base(message)
		{
		}

		public TypesMismatchException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected TypesMismatchException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
