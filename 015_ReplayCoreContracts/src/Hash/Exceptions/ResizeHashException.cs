using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Hash.Exceptions
{
	/// <summary>
	/// Defines the exception that is thrown when an error occurred while resizing a hash store.
	/// </summary>
	[Serializable]
	public class ResizeHashException : SystemException
	{
		/// <summary>
		/// Standard constructors for a serializable exception type.
		/// </summary>
		public ResizeHashException()
		{
		}

		public ResizeHashException(string message) : base(message)
		{
		}

		public ResizeHashException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Used by binary deserialization to recreate the exception.
		/// </summary>
		protected ResizeHashException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
