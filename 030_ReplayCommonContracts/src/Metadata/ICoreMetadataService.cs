/*
 * Reads core metadata at three detail levels; only the full and summary reads take a cancellation
 * token.
 */
using System.Threading;

namespace Replay.Common.Contracts.Metadata
{
    public interface ICoreMetadataService
    {
        CoreBasicMetadata GetCurrentBasic();
        CoreMetadata GetCurrent(CancellationToken cancellationToken);
        CoreSummaryMetadata GetCurrentSummary(CancellationToken cancellationToken);
        void SetStartupGuideFinished(bool isFinished);
    }
}
