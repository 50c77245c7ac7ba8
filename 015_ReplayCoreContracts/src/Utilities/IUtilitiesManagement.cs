namespace Replay.Core.Contracts.Utilities
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Common.Contracts.AD;
    using Replay.ServiceHost.Contracts.Hosting;
    using WCFClientBase;

    /// <summary>
    /// This interface allows access to some helper methods. Through this interface, all machines from Active Directory (either all or by page) and domain information can be retrieved.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/management/api/2010/05")]
    [Description("This interface allows access to some helper methods. Through this interface, all machines from Active Directory (either all or by page) and domain information can be retrieved.")]
    [ManagementService("utilities/")]
    public interface IUtilitiesManagement : IManagementService
    {
        /// <summary>
        /// Gets all machines from Active Directory.
        /// </summary>
        /// <param name="request">Get machines request.</param>
        /// <returns>Collection of Active Directory machine info.</returns>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "activeDirectoryMachines", Method = "POST")]
        [Description("Gets all machines from Active Directory")]
        MachineInfosCollection GetMachinesFromActiveDirectory(GetMachinesRequest request);

        /// <summary>
        /// Gets machines by specific page from Active Directory.
        /// </summary>
        /// <param name="request">Get machines request.</param>
        /// <returns>Get machines result.</returns>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "activeDirectoryMachinesByPage", Method = "POST")]
        [Description("Gets machines by specific page from Active Directory")]
        GetMachinesResponse GetMachinesFromActiveDirectoryByPage(GetMachinesRequest request);

        /// <summary>
        /// Gets domain information.
        /// </summary>
        /// <param name="request">Get domain info request.</param>
        /// <returns>Domain information.</returns>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "domainInformation", Method = "POST")]
        [Description("Gets domain information")]
        DomainInfo GetDomainInfo(GetDomainInfoRequest request);
    }
}
