/*
 * Ranks agent replication priority from One to Ten. Highest aliases One and Lowest aliases Ten, so
 * a smaller number ranks higher. Default is Five and zero is Undefined.
 */
namespace Replay.Core.Contracts.Replication
{
    public enum AgentReplicationPriority
    {
        Undefined = 0,

        One = 1,

        Two = 2,

        Three = 3,

        Four = 4,

        Five = 5,

        Six = 6,

        Seven = 7,

        Eight = 8,

        Nine = 9,

        Ten = 10,

        Highest = One,

        Lowest = Ten,

        Default = Five
    }
}
