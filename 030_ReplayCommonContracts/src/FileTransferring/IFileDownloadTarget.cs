/*
 * Serving side of a chunked download: start a session from a request, read chunks sized by
 * bytesToRead using the session id, then end or cancel the session.
 */
using System;
using System.IO;

namespace Replay.Common.Contracts.FileTransferring
{
    public interface IFileDownloadTarget
    {
        FileTransmitResponse StartNewFileTransmitSession(FileTransmitRequest fileTransmitRequest);

        Stream ContinueTransmitFile(Guid fileTransmitSessionId, uint bytesToRead);

        void EndTransmitFile(Guid fileTransmitSessionId);

        void CancelTransmitFile(Guid fileTransmitSessionId);
    }
}
