namespace Replay.Core.Contracts.DatabaseStorage
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Replay.Core.Contracts.Storage;

    using ServiceHost.Contracts.Hosting;

    using WCFClientBase;

    /// <summary>
    /// This interface allows communicating and configuring persistent database storage used for events and report information. Through this interface, the database storage configuration can be retrieved and set as well retrieving the default database configuration.
    /// </summary>
    /// <remarks>
    /// All connection strings passed in <see cref="IDatabaseStorageManagement"/> have a structure which follow a syntax defined in <see cref="DatabaseStorageConfiguration.Connection"/> and setting a database storage configuration rejects any connection strings which violate a syntax.
    /// </remarks>
    [ServiceContract(Namespace = "http://vendor.example/management/api/2010/05")]
    [ManagementService("databaseStorage/")]
    [Description("This interface allows communicating and configuring persistent database storage used for events and report information. Through this interface, the database storage configuration can be retrieved and set as well retrieving the default database configuration.")]
    public interface IDatabaseStorageManagement
    {
        #region Operations

        /// <summary>
        /// Gets database storage configuration (like database server connection settings, database data retention period, connection timeout).
        /// </summary>
        /// <returns>
        /// Returns a database storage configuration.
        /// </returns>
        [WebGet(UriTemplate = "configuration")]
        [Description("Gets database storage configuration (like database server connection settings, database data retention period, connection timeout).")]
        [FaultContract(typeof(ServerError))]
        DatabaseStorageConfiguration GetDatabaseStorageConfiguration();
        
        /// <summary>
        /// Sets database storage configuration (like database server connection settings, database data retention period, connection timeout).
        /// </summary>
        /// <param name="storageConfiguration">
        /// A database storage configuration to set.
        /// </param>
        [WebInvoke(UriTemplate = "configuration", Method = "POST")]
        [Description("Sets database storage configuration (like database server connection settings, database data retention period, connection timeout).")]
        [FaultContract(typeof(ServerError))]
        void SetDatabaseStorageConfiguration(DatabaseStorageConfiguration storageConfiguration);

        /// <summary>
        /// Tests connection with database storage instance using specified connection settings.
        /// </summary>
        /// <param name="connectionSettings"><see cref="DatabaseServerConnectionSettings"/> to use for specifying connection parameters.</param>
        [WebInvoke(UriTemplate = "connection", Method = "POST")]
        [Description("Tests connection with database storage instance using specified connection settings.")]
        [FaultContract(typeof(ServerError))]
        void TestConnection(DatabaseServerConnectionSettings connectionSettings);

        /// <summary>
        /// Gets default database storage configuration.
        /// </summary>
        /// <remarks>This configuration doesn't show current configuration values, but default one.</remarks>
        /// <returns>Returns default database storage configuration.</returns>
        [WebGet(UriTemplate = "defaults")]
        [Description("Gets default database storage configuration.")]
        [FaultContract(typeof(ServerError))]
        DatabaseStorageConfiguration GetDefaultDatabaseStorageConfiguration();

        /// <summary>
        /// Gets mongo service configuration (like database path, mongo local port).
        /// </summary>
        /// <returns>
        /// Returns a mongo service configuration.
        /// </returns>
        [WebGet(UriTemplate = "mongoconfiguration")]
        [Description("Gets mongo service configuration (like database path, mongo local port).")]
        [FaultContract(typeof(ServerError))]
        MongoServiceControllerConfiguration GetMongoServiceControllerConfiguration();

        /// <summary>
        /// Sets mongo service configuration (like database path, mongo local port).
        /// </summary>
        /// <param name="mongoServiceControllerConfiguration">
        /// A mongo service configuration to set.
        /// </param>
        [WebInvoke(UriTemplate = "setmongoconfiguration", Method = "POST")]
        [Description("Sets mongo service configuration (like database path, mongo local port).")]
        [FaultContract(typeof(ServerError))]
        void SetMongoServiceControllerConfiguration(MongoServiceControllerConfiguration mongoServiceControllerConfiguration);

        /// <summary>
        /// Gets default mongo service configuration.
        /// </summary>
        /// <remarks>This configuration doesn't show current configuration values, but default one.</remarks>
        /// <returns>Returns default mongo service configuration.</returns>
        [WebGet(UriTemplate = "mongodefaults")]
        [Description("Gets default mongo service configuration.")]
        [FaultContract(typeof(ServerError))]
        MongoServiceControllerConfiguration GetDefaultMongoServiceControllerConfiguration();
        #endregion
    }
}
