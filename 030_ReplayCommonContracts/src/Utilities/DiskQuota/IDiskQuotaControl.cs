/*
 * Exposes the original QuotaState, a settable current QuotaState, IsEnabled and Revert.
 */
namespace Replay.Common.Contracts.Utilities.DiskQuota
{
    using Replay.Common.Contracts.Metadata.Storage.Quota;

    public interface IDiskQuotaControl
    {
        QuotaState OriginalQuotaState { get; }

        QuotaState QuotaState { get; set; }

        bool IsEnabled { get; }

        void Revert();
    }
}
