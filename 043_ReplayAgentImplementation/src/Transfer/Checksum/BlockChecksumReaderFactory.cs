/*
 * Creates a new BlockChecksumReader for each call, tied to the given cancellation token.
 */
using System.Threading;

using Replay.Agent.Contracts.Transfer;

namespace Replay.Agent.Implementation.Transfer.Checksum
{
    /// <summary>
    /// Factory for BlockChecksumReader objects.
    /// </summary>
    public class BlockChecksumReaderFactory : IBlockChecksumReaderFactory
    {
        public IBlockChecksumReader Create(CancellationToken cancellationToken)
        {
            return new BlockChecksumReader(cancellationToken);
        }
    }
}
