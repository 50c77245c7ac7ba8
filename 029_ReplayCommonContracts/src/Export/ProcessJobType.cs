/*
 * Kinds of process jobs; None is zero, the default value.
 */
namespace Replay.Common.Contracts.Export
{
    public enum ProcessJobType
    {
        None,
        Transfer,
        Export,
        RefreshMetadata,
        Restore,
        Deploy,  // ReSharper disable once InconsistentNaming
    }
}
