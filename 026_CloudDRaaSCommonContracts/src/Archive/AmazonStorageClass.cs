/*
 * Amazon storage tiers an archive can target, with None as the default 0.
 */
namespace Cloud.DRaaS.Common.Contracts.Archive
{
    public enum AmazonStorageClass
    {
        None,
        Standard,
        ReducedRedundancy,
        StandardInfrequentAccess,
        Glacier,
    }
}
