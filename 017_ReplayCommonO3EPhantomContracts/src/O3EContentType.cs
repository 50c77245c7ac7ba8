/*
 * Kinds of stored content, with None as the zero default.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    public enum O3EContentType
    {
        None = 0,
        BaseSnapshot,
        IncrementalSnapshot,
        WritableSnapshot,
        Metadata
    }
}
