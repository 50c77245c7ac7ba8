/*
 * Health levels with explicit numbers; an unset value defaults to Invalid, not to Unknown.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    public enum HealthState
    {
        Invalid = 0,
        Ok = 1,
        Warning = 2,
        Error = 3,
        Unknown = 4
    }
}
