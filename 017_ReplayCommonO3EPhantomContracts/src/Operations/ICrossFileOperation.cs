/*
 * Exposes a settable target file name and scid for an operation.
 */
namespace Replay.Common.O3E.Phantom.Contracts.Operations
{
    public interface ICrossFileOperation
    {
        string TargetFile { get; set; }
        ulong TargetScid { get; set; }
    }
}
