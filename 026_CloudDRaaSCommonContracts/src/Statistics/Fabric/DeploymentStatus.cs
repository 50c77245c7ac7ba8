/*
 * Deployment lifecycle states with explicit numbers; a default zero value reads as Invalid.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    public enum DeploymentStatus
    {
        Invalid = 0,
        Downloading = 1,
        Activating = 2,
        Active = 3,
        Upgrading = 4,
        Deactivating = 5
    }
}
