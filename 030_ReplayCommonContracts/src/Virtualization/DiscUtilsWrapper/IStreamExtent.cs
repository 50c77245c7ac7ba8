/*
 * A span within a stream, given by a start and a length.
 */
namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IStreamExtent
    {
        long Start { get; }

        long Length { get; }
    }
}
