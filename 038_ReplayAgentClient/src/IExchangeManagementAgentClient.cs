/*
 * Client contract for a file transmit session identified by a fileTransmitSessionId string.
 * StartNewFileTransmitSession opens the session from a FileTransmitRequest and returns a
 * FileTransmitResponse; ContinueTransmitFile returns data as a Stream; EndTransmitFile and
 * CancelTransmitFile take the same id. GetExchangeDllInfo returns FileInformation for a named file
 * and is the only call with Cached forms.
 */
using System.Threading.Tasks;
using Replay.Common.Contracts.FileTransferring;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface IExchangeManagementAgentClient
    {
        void ResetConnection();
        FileTransmitResponse StartNewFileTransmitSession(FileTransmitRequest fileTransmitRequest);
        Task<FileTransmitResponse> StartStartNewFileTransmitSession(FileTransmitRequest fileTransmitRequest);
        /// <summary>
        /// The session id and bytesToRead are both strings, so the byte count is passed as text.
        /// </summary>
        System.IO.Stream ContinueTransmitFile(string fileTransmitSessionId, string bytesToRead);
        Task<System.IO.Stream> StartContinueTransmitFile(string fileTransmitSessionId, string bytesToRead);
        void EndTransmitFile(string fileTransmitSessionId);
        Task StartEndTransmitFile(string fileTransmitSessionId);
        void CancelTransmitFile(string fileTransmitSessionId);
        Task StartCancelTransmitFile(string fileTransmitSessionId);
        FileInformation GetExchangeDllInfo(string fileName);
        Task<FileInformation> StartGetExchangeDllInfo(string fileName);
        CachedResponse<FileInformation> CachedGetExchangeDllInfo(string fileName, string knownETag);
        Task<CachedResponse<FileInformation>> StartCachedGetExchangeDllInfo(string fileName, string knownETag);
    }
}
