namespace Replay.Core.Contracts.CoreConfigurationBackupRestore
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Replay.ServiceHost.Contracts.Configuration;
    using Replay.ServiceHost.Contracts.Hosting;


    /// <summary>
    /// This interface allows working Core configuration backups and restores. 
    /// </summary>
    /// <remarks>
    /// Through this interface, the Core's configuration can be backed up and restored (with or without a restart). In addition, the repositories can be read from a Core's backed up configuration via this interface.
    /// </remarks>
    [ServiceContract(Namespace = "http://management.example/management/api/2010/05")]
    [ManagementService("corebackuprestore/")]
    [Description("This interface allows working Core configuration backups and restores. Through this interface, the Core's configuration can be backed up and restored (with or without a restart). In addition, the repositories can be read from a Core's backed up configuration via this interface.")]
    public interface ICoreBackupRestoreManagement
    {
        /// <summary>
        /// Performs backup of Core configurationon local or remote storage
        /// </summary>
        /// <param name="configurationBackupLocation">Configuration backup location</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "backup")]
        [Description("Performs backup of Core configuration")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void BackupCoreConfiguration(ConfigurationBackupLocation configurationBackupLocation);

        /// <summary>
        /// Performs restore of Core configuration. Core service wll be restarted for apply new configurations
        /// </summary>
        /// <param name="coreRestoreSettings">Core restore settings</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "restoreWithRestart")]
        [Description("Performs restore of Core configuration. Core service will be restarted for apply new configurations")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void RestoreCoreConfigurationWithRestart(CoreRestoreSettings coreRestoreSettings);

        /// <summary>
        /// Performs restore of Core configuration
        /// </summary>
        /// <param name="coreRestoreSettings">Core restore settings</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "restore")]
        [Description("Performs restore of Core configuration")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void RestoreCoreConfiguration(CoreRestoreSettings coreRestoreSettings);

        /// <summary>
        /// Performs validation of repositories paths in backup configuration file
        /// </summary>
        /// <param name="configurationBackupLocation">Configuration backup location</param>
        /// <returns>Dictionary:(directory, is ok)</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "validatexml")]
        [Description("Performs validation of repositories paths in backup configuration file. Returns dictionary<directory, is ok>.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        ValidationRepositoryDirectory ReadRepositoriesFromBackupSettings(ConfigurationBackupLocation configurationBackupLocation);

        /// <summary>
        /// Performs reading o3e repositories info from backup configuration file
        /// </summary>
        /// <param name="configurationBackupLocation">Configuration backup location</param>
        /// <returns>Dictionary:(Repository Info, is avaliable)</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "o3ePhantomRepositoriesxml")]
        [Description("Performs reading o3e repositories info from backup configuration file. Returns dictionary<repositoryInfo, is avaliable>.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        ValidationPhantomRepositoryConfigurations ReadO3EPhantomRepositoriesFromBackupSettings(ConfigurationBackupLocation configurationBackupLocation);

        /// <summary>
        /// Performs validation of repository directory path
        /// </summary>
        /// <param name="directory">Repository directory</param>
        /// <returns>True if OK</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "validatedirectory")]
        [Description("Performs validation of repository directory path. Returns true if ok.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        bool ValidateRepositoryDirectory(RepositoryDirectory directory);

        /// <summary>
        /// Performs validation of core configuration location.
        /// </summary>
        /// <param name="coreConfigurationLocation">Path to core configuration , which includes directory and file names</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "validateCoreConfigurationLocation")]
        [Description("Performs validation of core configuration location. Checks directory and configuration file existance.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void ValidateCoreConfigurationLocation(ConfigurationBackupLocation coreConfigurationLocation);

        /// <summary>
        /// Performs validation of core configuration version
        /// </summary>
        /// <param name="coreConfigurationLocation">Path to core configuration , which includes directory and file names</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "validateCoreConfigurationVersion")]
        [Description("Validates core backup configuration.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void ValidateCoreConfigurationVersion(CoreRestoreSettings coreConfigurationLocation);

        /// <summary>
        /// Checks if configuration exists
        /// </summary>
        /// <param name="path">Path to core configuration , which includes directory and file names</param>
        /// <returns>Core configuration exists</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "coreConfigurationExists")]
        [Description("Checks if configuration exists")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        bool CoreConfigurationExists(string path);
    }
}
