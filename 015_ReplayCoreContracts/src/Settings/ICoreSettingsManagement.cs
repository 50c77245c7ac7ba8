namespace Replay.Core.Contracts.Settings
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using WCFClientBase;

    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>Implements the Core settings management contract.</summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("settings/")]
    [Description("This interface allows working with Core-wide settings. Through this interface, "
                 + "settings such as timeouts and display name can be retrieved and set. In "
                 + "addition, the timeout used in REST and socket communications can be retrieved "
                 + "and set via this interface.")]
    public interface ICoreSettingsManagement
    {
        /// <summary>Gets the Core settings.</summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        /// <returns>Returns the current Core settings.</returns>
        [WebGet(UriTemplate = "core")]
        [Description("Gets general global Core settings such as timeout settings and display name.")]
        [FaultContract(typeof(ServerError))]
        CoreSettings GetCoreSettings();

        /// <summary>Sets the Core settings.</summary>
        /// <param name="coreSettings">Core settings.</param>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        [WebInvoke(UriTemplate = "core", Method = "PUT")]
        [Description("Applies general global Core settings such as timeout settings and display name.")]
        [FaultContract(typeof(ServerError))]
        void SetCoreSettings(CoreSettings coreSettings);

        /// <summary>Validates network settings.</summary>
        /// <param name="coreSettings">Core settings.</param>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        [WebInvoke(UriTemplate = "portSettings", Method = "PUT")]
        [Description("Validates service port or web server port to verify that it isn't in use.")]
        [FaultContract(typeof(ServerError))]
        void ValidatePortSettings(CoreSettings coreSettings);

        /// <summary>Gets client timeout settings.</summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        /// <returns>Returns the current Core settings.</returns>
        [WebGet(UriTemplate = "clientTimeout")]
        [Description("Gets timeout settings which are used in REST and socket communication.")]
        [FaultContract(typeof(ServerError))]
        ClientTimeoutSettings GetClientTimeout();

        /// <summary>Sets client timeout settings.</summary>
        /// <param name="settings">Core settings.</param>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        [WebInvoke(UriTemplate = "clientTimeout", Method = "PUT")]
        [Description("Applies timeout settings which are used in REST and socket communication.")]
        [FaultContract(typeof(ServerError))]
        void SetClientTimeout(ClientTimeoutSettings settings);

        /// <summary>
        /// Gets the install path where the Agent and Local Mount Utility binaries are located
        /// </summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        [WebGet(UriTemplate = "installersPath")]
        [Description("Get path to a directory where Agent and Local Mount Utility installers are located.")]
        [FaultContract(typeof(ServerError))]
        string GetCoreInstallPath();
    }
}
