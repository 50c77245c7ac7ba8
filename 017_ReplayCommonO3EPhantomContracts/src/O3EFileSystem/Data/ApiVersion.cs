/*
 * API versions after a None default; Last aliases Version3, the highest value.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    public enum ApiVersion
    {
        None,
        Version1,
        Version2,
        Version3,
        Last = Version3
    }
}
