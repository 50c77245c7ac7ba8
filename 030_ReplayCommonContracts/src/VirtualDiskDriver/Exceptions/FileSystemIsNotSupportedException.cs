using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.VirtualDiskDriver.Exceptions
{
	/// <summary>
	/// Describes file system not supported error.
	/// Occurs when image volume has file system that is not supported for mounting
	/// (not supported by mounter if no 3-rd party software adapter installed).
	/// </summary>
	[Serializable]
	public class FileSystemIsNotSupportedException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FileSystemIsNotSupportedException"/> class.
		/// </summary>
		public FileSystemIsNotSupportedException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileSystemIsNotSupportedException"/> class.
		/// </summary>
		/// <param name="message">Error message.</param>
		public FileSystemIsNotSupportedException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileSystemIsNotSupportedException"/> class.
		/// </summary>
		/// <param name="message">Error message.</param>
		/// <param name="innerException">Inner exception.</param>
		public FileSystemIsNotSupportedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FileSystemIsNotSupportedException"/> class.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected FileSystemIsNotSupportedException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
	}
}
