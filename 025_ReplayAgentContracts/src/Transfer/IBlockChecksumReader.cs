/*
 * A factory makes a disposable, cancellable reader that turns a volume's stream of record offsets
 * into a stream of record checksums.
 */
using System;
using System.Threading;
using Replay.Common.Contracts.Storage;

namespace Replay.Agent.Contracts.Transfer
{
    public interface IBlockChecksumReader : IDisposable
    {
        void GetRecordsChecksum(string volumeDisplayName, IVolume volumeInfo, System.IO.Stream recordsOffsets,
            System.IO.Stream recordsChecksums);
    }

    public interface IBlockChecksumReaderFactory
    {
        IBlockChecksumReader Create(CancellationToken cancellationToken);
    }
}
