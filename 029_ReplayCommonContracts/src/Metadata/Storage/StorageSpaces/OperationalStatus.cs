/*
 * Operational states as ushort; 0 to 19 run without gaps.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    public enum OperationalStatus : ushort
    {
        Unknown = 0,
        Other = 1,
        Ok = 2,
        Degraded = 3,
        Stressed = 4,
        PredictiveFailure = 5,
        Error = 6,
        NonRecoverableError = 7,
        Starting = 8,
        Stopping = 9,
        Stopped = 10,
        InService = 11,
        NoContact = 12,
        LostCommunication = 13,
        Aborted = 14,
        Dormant = 15,
        SupportingEntityInError = 16,
        Completed = 17,
        PowerMode = 18,
        Relocating = 19,
        /// <summary>
        /// From here values jump to high ranges that still fit ushort: 0x8000 is 32768 and 0xD003
        /// is 53251, below 65535.
        /// </summary>
        MajorityDisksUnhealthy = 0x8000,
        MinorityDisksUnhealthy = 0x8001,
        MicrosoftReserved = 0x8002,
        Detached = 0xD002,
        Incomplete = 0xD003,
    }
}
