/*
 * Opens a download session for a URI, either to a named file with a token and configuration, or
 * into a stream with a timeout.
 */
using System;
using System.IO;
using System.Threading;

namespace Replay.Common.Contracts.DownloadManager
{
    public interface IDownloadManager
    {
        IDownloader CreateSession(Uri uri, CancellationToken token, DownloaderConfiguration configuration, string fileName);
        IDownloader CreateSession(Uri uri, int requestTimeout, Stream stream);
    }
}
