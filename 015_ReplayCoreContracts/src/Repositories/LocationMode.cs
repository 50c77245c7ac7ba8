/*
 * Choices for placing repository files: default, one directory, or separated directories.
 */
namespace Replay.Core.Contracts.Repositories
{
    public enum LocationMode
    {
        Default,
        SingleDirectory,
        SeparatedDirectories
    }
}
