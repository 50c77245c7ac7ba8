/*
 * Application lifecycle states; zero is Invalid, so a default-initialized value reads as Invalid.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Fabric
{
    public enum ApplicationStatus
    {
        Invalid = 0,
        Ready = 1,
        Upgrading = 2,
        Creating = 3,
        Deleting = 4,
        Failed = 5
    }
}
