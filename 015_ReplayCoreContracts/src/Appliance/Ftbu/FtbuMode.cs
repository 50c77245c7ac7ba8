/*
 * Names the FTBU run mode; Unknown is zero, so a default-initialized value reads as Unknown.
 */
namespace Replay.Core.Contracts.Appliance.Ftbu
{
    public enum FtbuMode
    {
        Unknown = 0,
        Install = 1,
        Restore = 2,
    }
}
