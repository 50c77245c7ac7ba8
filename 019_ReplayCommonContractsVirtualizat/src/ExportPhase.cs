/*
 * Export phases of a volume. DataExport is 0 and so is the default value.
 */
namespace Replay.Common.Contracts.Virtualization
{
    public enum ExportPhase
    {
        DataExport,
        PostProcess
    }
}
