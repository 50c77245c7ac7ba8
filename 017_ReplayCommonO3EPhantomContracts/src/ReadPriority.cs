/*
 * Read priority levels; Normal aliases Medium and NonUrgent aliases Low.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    public enum ReadPriority
    {
        None,
        Low,
        Medium,
        High,
        Custom,
        Normal = Medium,
        NonUrgent = Low
    }
}
