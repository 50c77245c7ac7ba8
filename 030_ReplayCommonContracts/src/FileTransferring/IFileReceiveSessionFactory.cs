/*
 * Creates a receive session from a file upload request.
 */
namespace Replay.Common.Contracts.FileTransferring
{
    public interface IFileReceiveSessionFactory
    {
        IFileReceiveSession Create(FileReceiveRequest fileUploadRequest);
    }
}
