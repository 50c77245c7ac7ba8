/*
 * Receiving side of a chunked upload: start a session from a request, send sized chunks by session
 * id, then end or cancel the session.
 */
using System;
using System.IO;

namespace Replay.Common.Contracts.FileTransferring
{
    public interface IFileUploadTarget
    {
        FileReceiveResponse StartNewUploadSession(FileReceiveRequest fileUploadRequest);

        void ContinueUploadFile(Guid uploadSessionId, ulong dataSize, Stream dataStream);

        void EndUploadFile(Guid uploadSessionId);

        void CancelUploadFile(Guid uploadSessionId);
    }
}
