/*
 * Progress delegates take the progress and total as ulong; the second also passes a stage number.
 */
namespace Replay.Common.Contracts
{
    public delegate void ProgressCallback(ulong progress, ulong total);

    public delegate void ProgressCallbackWithStage(ulong progress, ulong total, int stage);
}
