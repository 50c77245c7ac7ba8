using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
	/// <summary>
	/// Represents an exception for storage pool
	/// </summary>
	[Serializable]
	public class StoragePoolEnabledException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StoragePoolEnabledException"/> class.
		/// </summary>
		public StoragePoolEnabledException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StoragePoolEnabledException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public StoragePoolEnabledException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StoragePoolEnabledException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="innerException">The inner exception.</param>
		public StoragePoolEnabledException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StoragePoolEnabledException"/> class.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected StoragePoolEnabledException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
