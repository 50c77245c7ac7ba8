using System;

namespace Replay.Common.Contracts.DownloadManager
{
	/// <summary>
	/// Defines arguments, indicating verified download completion.
	/// </summary>
	public class DownloadCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DownloadCompletedEventArgs"/> class.
		/// </summary>
		public DownloadCompletedEventArgs()
		{
			// The success constructor leaves Error null, so IsOk true always comes with a null
			// Error.
			IsOk = true;
			Error = null;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="DownloadCompletedEventArgs"/> class.
		/// </summary>
		/// <param name="error">Error.</param>
		public DownloadCompletedEventArgs(Exception error)
		{
			// A failure keeps the given exception, which may itself be null, so callers should
			// check IsOk before using Error.
			IsOk = false;
			Error = error;
		}


		/// <summary>
		/// Gets a value indicating whether download completed successfully.
		/// </summary>
		public bool IsOk
		{
			get; private set;
		}


		/// <summary>
		/// Gets error which was occured on download if download failed.
		/// </summary>
		public Exception Error
		{
			get; private set;
		}
	}
}
