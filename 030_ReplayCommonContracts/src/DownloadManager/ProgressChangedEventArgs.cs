using System.ComponentModel;

namespace Replay.Common.Contracts.DownloadManager
{
	/// <summary>
	/// Defines arguments for CollectionProgressChanged event.
	/// </summary>
	public class ProgressChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProgressChangedEventArgs"/> class.
		/// </summary>
		/// <param name="chunkId">The chunk id.</param>
		/// <param name="percentProgress">The percent progress.</param>
		/// <param name="progress">The Progress.</param>
		public ProgressChangedEventArgs(int chunkId, int percentProgress, long progress)
		{
			// The chunk id is the index of the chunk that has just finished. PercentProgress is a
			// whole percent, and Progress is a long so that large byte counts do not overflow.
			CompletedChunkId = chunkId;
			PercentProgress = percentProgress;
			Progress = progress;
		}

		/// <summary>
		/// Gets the completed chunk index.
		/// </summary>
		public int CompletedChunkId { get; private set; }

		/// <summary>
		/// Gets the percent progress.
		/// </summary>
		public int PercentProgress { get; private set;}

		/// <summary>
		/// Gets the progress.
		/// </summary>
		public long Progress { get; private set; }
	}
}
