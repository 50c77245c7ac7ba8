/*
 * Host operating system, Unknown by default at zero.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    public enum OSType
    {
        Unknown = 0,
        Windows,
        Linux
    }
}
