/*
 * Why a service is stopped. Close and Abort take 1 and 2 implicitly, after None.
 */
namespace Cloud.DRaaS.Common.Contracts.Common
{
    public enum ServiceStopReason
    {
        None = 0,
        Close,
        Abort
    }
}
