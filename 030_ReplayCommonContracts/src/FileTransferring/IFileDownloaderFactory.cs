/*
 * Creates a file downloader bound to a given download target.
 */
namespace Replay.Common.Contracts.FileTransferring
{
    public interface IFileDownloaderFactory
    {
        IFileDownloader Create(IFileDownloadTarget fileDownloadClient);
    }
}
