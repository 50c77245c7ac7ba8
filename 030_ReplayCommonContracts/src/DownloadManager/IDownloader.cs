/*
 * A disposable download session that Start runs synchronously or StartTask runs as a Task, both
 * yielding a string. Events report start, progress and completion.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Replay.Common.Contracts.DownloadManager
{
    public interface IDownloader : IDisposable
    {
        Uri DownloadUri { get; }

        long DownloadFileSize { get; }

        event EventHandler DownloadStarted;
        event EventHandler<DownloadCompletedEventArgs> DownloadCompleted;
        event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged;

        string Start();

        Task<string> StartTask();

        void Pause();

        void Resume();
    }
}
