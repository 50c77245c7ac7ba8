/*
 * WCF REST contract mounted under the id/ management path. A GET on its base path (empty
 * UriTemplate) returns the core's Guid, and failures are reported as ServerError faults.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ComponentModel;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Common.Contracts.ApplicationId
{
    [ServiceContract(Namespace = Constants.ManagementRoot)]
    [ManagementService("id/")]
    [Description("This interface allows retrieving the unique identifier of the Core.")]
    public interface IApplicationIdManagement
    {
        [WebGet(UriTemplate = "")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        [Description("Gets the core's ID.")]
        Guid GetId();
    }
}
