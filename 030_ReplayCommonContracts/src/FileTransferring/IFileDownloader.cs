/*
 * Downloads a requested file to a local path as a Task, taking a cancellation token and a progress
 * callback.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Replay.Common.Contracts.FileTransferring
{
    public interface IFileDownloader
    {
        Task StartDownloadFile(FileTransmitRequest fileTransmitRequest, string filePath,  CancellationToken cancellationToken, ProgressCallback progressCallback);
    }
}
