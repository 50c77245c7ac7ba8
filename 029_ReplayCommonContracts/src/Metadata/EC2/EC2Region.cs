/*
 * EC2 regions; Unknown is 0 and the rest number implicitly 1 to 6.
 */
namespace Replay.Common.Contracts.Metadata.EC2
{
    public enum EC2Region
    {
        Unknown = 0,
        USWest,
        USEast,
        EUWest,
        AsiaSingapore,
        AsiaTokyo,
        GovCloud,
    }
}
