/*
 * Lists retention granularities, from keeping every version down to one version per year.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    public enum RetentionSegment
    {
        None,
        KeepAll,
        KeepOnePerHour,
        KeepOnePerDay,
        KeepOnePerWeek,
        KeepOnePerMonth,
        KeepOnePerYear
    }
}
