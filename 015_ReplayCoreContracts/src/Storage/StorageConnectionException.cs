using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Storage
{
	/// <summary>
	/// Defines the exception that is thrown when connection to storage is unavailable.
	/// </summary>
	[Serializable]
	public class StorageConnectionException : Exception
	{
		/// <summary>
		/// The standard four constructors let the exception be built and moved across serialization
		/// boundaries.
		/// </summary>
		public StorageConnectionException()
		{
		}
		
		public StorageConnectionException(string message) : base(message)
		{
		}
		
		public StorageConnectionException(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		/// <summary>
		/// Needed so that binary deserialization can recreate the exception.
		/// </summary>
		protected StorageConnectionException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
