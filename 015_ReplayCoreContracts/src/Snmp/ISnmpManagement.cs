namespace Replay.Core.Contracts.Snmp
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using WCFClientBase;

    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>Provides the ability to get and set SNMP configuration information</summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("snmp/")]
    [Description("WCF contract interface for SNMP management.")]
    public interface ISnmpManagement
    {
        /// <summary>Gets the configuration of the SNMP service.</summary>
        /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception>
        /// <returns>The SNMP service configuration.</returns>
        [WebGet(UriTemplate = "settings")]
        [Description("Returns SNMP service configuration.")]
        [FaultContract(typeof(ServerError))]
        SnmpServiceConfiguration GetConfiguration();

        /// <summary>Updates the configuration of the SNMP service.</summary>
        /// <param name="configuration">The SNMP service configuration to set.</param>
        /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception>
        [WebInvoke(UriTemplate = "settings", Method = "PUT")]
        [Description("Sets SNMP service configuration.")]
        [FaultContract(typeof(ServerError))]

        void SetConfiguration(SnmpServiceConfiguration configuration);
    }
}
