/*
 * Uploads a local file for a request as a Task, taking a cancellation token and a progress
 * callback.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Replay.Common.Contracts.FileTransferring
{
    public interface IFileUploader
    {
        Task StartUploadFile(FileReceiveRequest fileUploadRequest, string targetFilePath, CancellationToken cancellationToken, ProgressCallback progressCallback);
    }
}
