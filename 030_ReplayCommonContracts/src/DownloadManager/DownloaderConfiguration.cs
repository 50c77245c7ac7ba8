using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.DownloadManager
{
	/// <summary>
	/// Represents downloader settings.
	/// </summary>
	[Serializable]
	[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "It is required that return value is array by 2010 guidelines.")]
	[DataContract(Name = "downloader", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class DownloaderConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DownloaderConfiguration" /> class.
		/// </summary>
		public DownloaderConfiguration()
		{
			// With these defaults, a 100 MB file is 13 chunks of 8 MB, fetched four at a time, and
			// each chunk may be retried up to four more times after a failure.
			ChunkDownloadRetries = 4;
			ConcurrentThreadsCount = 4;
			// The temporary folder is read when the object is built, so it depends on the account
			// that runs the process.
			DestinationFolder = Path.GetTempPath();
			ChunkSize = 8 * 1024 * 1024; // 8 MB
			// This is in milliseconds because the property is an int: 320000 ms is 320 seconds.
			RequestTimeout = 320000; // 320 sec
			// The buffer is 128 KB, so one 8 MB chunk is read in 64 buffer fills.
			BufferSize = 128 * 1024; // 128 KB
		}

		/// <summary>
		/// Gets or sets the chunk download retry count.
		/// In case of download errors chunk will be re-downloaded ChunkDownloadRetries times.
		/// </summary>
		[DataMember(Name = "chunkDownloadRetries")]
		public int ChunkDownloadRetries { get; set; }

		/// <summary>
		/// Gets or sets the concurrent threads count. Default value is 4.
		/// </summary>
		[DataMember(Name = "concurrentThreadsCount")]
		public int ConcurrentThreadsCount { get; set; }

		/// <summary>
		/// Gets or sets the size of the file chunk use to download. Default value is 8MB.
		/// </summary>
		[DataMember(Name = "chunkSize")]
		public long ChunkSize { get; set; }

		/// <summary>
		/// Gets or sets the destination folder. By default it's Path.GetTempPath()
		/// </summary>
		[DataMember(Name = "destinationFolder")]
		public string DestinationFolder { get; set; }

		/// <summary>
		/// Gets or sets the request timeout in milliseconds. Default value is 320 000 ms.
		/// </summary>
		[DataMember(Name = "requestTimeout")]
		public int RequestTimeout { get; set; }

		/// <summary>
		/// Gets or sets the size of the download buffer during downsload. Default value is 128KB
		/// </summary>
		[DataMember(Name = "bufferSize")]
		public int BufferSize { get; set; }
	}
}
