using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.DownloadManager
{
	/// <summary>
	/// Occurs when Updates Download fails.
	/// </summary>
	[Serializable]
	public class DownloadFailedException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DownloadFailedException" /> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public DownloadFailedException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DownloadFailedException" /> class.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="innerException">The inner exception.</param>
		public DownloadFailedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DownloadFailedException" /> class.
		/// </summary>
		public DownloadFailedException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DownloadFailedException" /> class.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected DownloadFailedException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
	}
}
