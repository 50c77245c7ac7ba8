/*
 * Produces IHashAlgorithms instances without callers naming an implementation.
 */
namespace Replay.Common.Implementation.HashAlgorithms
{
    public interface IHashAlgorithmsFactory
    {
        IHashAlgorithms Create();
    }
}
