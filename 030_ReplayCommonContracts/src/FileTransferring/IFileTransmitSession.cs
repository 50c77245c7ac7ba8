using System;
using System.IO;

namespace Replay.Common.Contracts.FileTransferring
{
    /// <summary>
    /// Transmit session that exposes the file size and an MD5 hash.
    /// </summary>
    public interface IFileTransmitSession : IDisposable
    {
        Guid Id { get; }

        ulong FileSize { get; }

        string MD5Hash { get; }

        DateTime LastActivity { get; }

        /// <summary>
        /// Continues file transmit
        /// </summary>
        /// <param name="bytesToRead">Number of bytes to read</param>
        Stream ContinueTransmitFile(uint bytesToRead);

        void Initialize();
    }
}
