/*
 * Creates a file uploader bound to a given upload target.
 */
namespace Replay.Common.Contracts.FileTransferring
{
    public interface IFileUploaderFactory
    {
        IFileUploader Create(IFileUploadTarget fileUploadTarget);
    }
}
