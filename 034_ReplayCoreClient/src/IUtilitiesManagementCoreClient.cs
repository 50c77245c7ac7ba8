using Microsoft.Http;
using System.Net.Security;
using System.Threading.Tasks;

using Replay.Common.Contracts;
using Replay.Common.Contracts.AD;

using WCFClientBase;


namespace Replay.Core.Client
{
    /// <summary>
    /// Provides the interface for the utilities management client
    /// </summary>
    public interface IUtilitiesManagementCoreClient
    {
        /// <summary>
        /// Reset the connection
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Gets the machines from active directory.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>A collection of machines</returns>
        MachineInfosCollection GetMachinesFromActiveDirectory(GetMachinesRequest request);

        /// <summary>
        /// Starts asynchronously the operation to get the machines from active directory
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>A task representing the operation to get the machines from active directory</returns>
        Task<MachineInfosCollection> StartGetMachinesFromActiveDirectory(GetMachinesRequest request);

        /// <summary>
        /// Gets the machines from active directory.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Information from active directory and about progress</returns>
        GetMachinesResponse GetMachinesFromActiveDirectoryByPage(GetMachinesRequest request);

        /// <summary>
        /// Starts asynchronously the operation to get the machines from active directory
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>A task representing the operation to get the machines from active directory</returns>
        Task<GetMachinesResponse> StartGetMachinesFromActiveDirectoryByPage(GetMachinesRequest request);

        /// <summary>
        /// Gets the information about the domain.
        /// </summary>
        /// <param name="request">The information about the desired domain.</param>
        /// <returns>A DomainInfo object populated with all relevant information about the domain.</returns>
        DomainInfo GetDomainInfo(GetDomainInfoRequest request);

        /// <summary>
        /// Starts asynchronously the operation to the get information about a domain
        /// </summary>
        /// <param name="request">The information about the desired domain.</param>
        /// <returns>A task representing the operation to get information about a domain</returns>
        Task<DomainInfo> StartGetDomainInfo(GetDomainInfoRequest request);

    } //end interface
}
