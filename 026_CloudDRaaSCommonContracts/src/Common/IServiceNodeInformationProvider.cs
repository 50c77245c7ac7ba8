/*
 * Reports which node the code runs on, as an unsigned number, and its internal IP address as text.
 */
namespace Cloud.DRaaS.Common.Contracts.Common
{
    public interface IServiceNodeInformationProvider
    {
        uint GetCurrentNodeNumber();

        string GetInternalIpAddress();
    }
}
