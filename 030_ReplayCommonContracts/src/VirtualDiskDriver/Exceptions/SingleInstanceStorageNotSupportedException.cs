using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.VirtualDiskDriver.Exceptions
{
	/// <summary>
	/// Describes single instance storage not supported error.
	/// Occurs when VDD does not support mounting VHDX's with an entry "sis" in its metadata.
	/// </summary>
	[Serializable]
	public class SingleInstanceStorageNotSupportedException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SingleInstanceStorageNotSupportedException"/> class.
		/// </summary>
		public SingleInstanceStorageNotSupportedException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SingleInstanceStorageNotSupportedException"/> class.
		/// </summary>
		/// <param name="message">Error message.</param>
		public SingleInstanceStorageNotSupportedException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SingleInstanceStorageNotSupportedException"/> class.
		/// </summary>
		/// <param name="message">Error message.</param>
		/// <param name="innerException">Inner exception.</param>
		public SingleInstanceStorageNotSupportedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SingleInstanceStorageNotSupportedException"/> class.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected SingleInstanceStorageNotSupportedException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
	}
}
