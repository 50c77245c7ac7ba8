/*
 * Settable switches that hide metafiles, hidden files, system files and DOS short names from
 * listings.
 */
namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface INtfsOptions
    {
        bool HideMetafiles { get; set; }

        bool HideHiddenFiles { get; set; }

        bool HideSystemFiles { get; set; }

        bool HideDosFileNames { get; set; }
    }
}
