using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.VirtualDiskDriver.Exceptions
{
	/// <summary>
	/// Describes deduplication not supported error.
	/// Occurs when image file volume has deduplication enabled and VDD does not support reading from deduplicated volumes.
	/// </summary>
	[Serializable]
	public class DeduplicationIsNotSupportedException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DeduplicationIsNotSupportedException"/> class.
		/// </summary>
		public DeduplicationIsNotSupportedException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DeduplicationIsNotSupportedException"/> class.
		/// </summary>
		/// <param name="message">Error message.</param>
		public DeduplicationIsNotSupportedException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DeduplicationIsNotSupportedException"/> class.
		/// </summary>
		/// <param name="message">Error message.</param>
		/// <param name="innerException">Inner exception.</param>
		public DeduplicationIsNotSupportedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DeduplicationIsNotSupportedException"/> class.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected DeduplicationIsNotSupportedException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
	}
}
