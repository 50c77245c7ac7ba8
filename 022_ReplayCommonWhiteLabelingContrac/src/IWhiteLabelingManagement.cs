/*
 * WCF management contract that serves branding data through HTTP GET routes. One call returns the
 * whole WhiteLabelingInformation. The other returns a dictionary that maps placeholder names to
 * their branded values. Both calls declare ServerError as their fault contract.
 */
namespace Replay.Common.WhiteLabeling.Contracts
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Replay.ServiceHost.Contracts.Hosting;
    using WCFClientBase;

    #endregion

    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService(@"whitelabeling/")]
    [Description("This interface allows retrieving the customizable strings in Rapid Recovery.")]
    public interface IWhiteLabelingManagement
    {
        [WebGet(UriTemplate = "whiteLabelingInfo")]
        [Description("Gets customizable strings")]
        [FaultContract(typeof(ServerError))]
        WhiteLabelingInformation GetWhiteLabelingInfo();

        [WebGet(UriTemplate = "getPlaceholdersReplacements")]
        [Description("Gets dictionary with placeholder names as keys and appropriate whiteLabels as values.")]
        [FaultContract(typeof(ServerError))]
        StringToStringDictionary GetPlaceholdersReplacements();
    }
}
