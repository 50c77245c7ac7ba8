/*
 * Health codes stored as ushort; only 0, 5, 20 and 25 have names, and other readings stay unnamed.
 */
namespace Replay.Common.Contracts.HyperV.Protection.V2012
{
    /// <summary>
    /// msvm_SummaryInformation.HealthState
    /// </summary>
    public enum HealthState : ushort
    {
        None = 0,
        Ok = 5,
        MajorFailure = 20,
        CriticalFailure = 25
    }
}
