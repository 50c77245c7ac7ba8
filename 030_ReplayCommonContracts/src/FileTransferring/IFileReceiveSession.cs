/*
 * Disposable upload session with an Id and a LastActivity time. It receives sized data chunks,
 * then finishes or cancels.
 */
using System;
using System.IO;

namespace Replay.Common.Contracts.FileTransferring
{
    public interface IFileReceiveSession : IDisposable
    {
        Guid Id { get; }

        DateTime LastActivity { get; }

        void ContinueReceiveFile(ulong dataSize, Stream dataStream);

        void FinishReceiveFile();

        void CancelReceiveFile();
    }
}
