/*
 * Declares the client contract for database storage settings and for the Mongo service controller
 * settings. Each setting kind has a current value with get and set, plus a default value that can
 * only be read. All reads come in blocking, Task, knownETag-cached and cached-Task forms.
 * TestConnection checks a DatabaseServerConnectionSettings and is separate from setting the
 * configuration.
 */
using System.Threading.Tasks;
using Replay.Core.Contracts.Storage;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface IDatabaseStorageManagementCoreClient
	{
		void ResetConnection();
		DatabaseStorageConfiguration GetDatabaseStorageConfiguration();
		Task<DatabaseStorageConfiguration> StartGetDatabaseStorageConfiguration();
		CachedResponse<DatabaseStorageConfiguration> CachedGetDatabaseStorageConfiguration( string knownETag );
		Task<CachedResponse<DatabaseStorageConfiguration>> StartCachedGetDatabaseStorageConfiguration( string knownETag );
		void SetDatabaseStorageConfiguration( DatabaseStorageConfiguration storageConfiguration );
		Task StartSetDatabaseStorageConfiguration( DatabaseStorageConfiguration storageConfiguration );
		/// <summary>
		/// TestConnection returns nothing, so a caller gets no result value and sees a failed check
		/// only through what the implementation throws.
		/// </summary>
		void TestConnection( DatabaseServerConnectionSettings connectionSettings );
		Task StartTestConnection( DatabaseServerConnectionSettings connectionSettings );
		/// <summary>
		/// The default configuration has no setter, so it can only be read and compared with, or
		/// copied into, SetDatabaseStorageConfiguration.
		/// </summary>
		DatabaseStorageConfiguration GetDefaultDatabaseStorageConfiguration();
		Task<DatabaseStorageConfiguration> StartGetDefaultDatabaseStorageConfiguration();
		CachedResponse<DatabaseStorageConfiguration> CachedGetDefaultDatabaseStorageConfiguration( string knownETag );
		Task<CachedResponse<DatabaseStorageConfiguration>> StartCachedGetDefaultDatabaseStorageConfiguration(
			string knownETag );
		/// <summary>
		/// The Mongo service controller settings follow the same pattern as the storage
		/// configuration above: current get and set, plus a read-only default.
		/// </summary>
		MongoServiceControllerConfiguration GetMongoServiceControllerConfiguration();
		Task<MongoServiceControllerConfiguration> StartGetMongoServiceControllerConfiguration();
		CachedResponse<MongoServiceControllerConfiguration> CachedGetMongoServiceControllerConfiguration(
			string knownETag );
		Task<CachedResponse<MongoServiceControllerConfiguration>> StartCachedGetMongoServiceControllerConfiguration(
			string knownETag );
		void SetMongoServiceControllerConfiguration(
			MongoServiceControllerConfiguration mongoServiceControllerConfiguration );
		Task StartSetMongoServiceControllerConfiguration(
			MongoServiceControllerConfiguration mongoServiceControllerConfiguration );
		MongoServiceControllerConfiguration GetDefaultMongoServiceControllerConfiguration();
		Task<MongoServiceControllerConfiguration> StartGetDefaultMongoServiceControllerConfiguration();
		CachedResponse<MongoServiceControllerConfiguration> CachedGetDefaultMongoServiceControllerConfiguration(
			string knownETag );
		Task<CachedResponse<MongoServiceControllerConfiguration>>
			StartCachedGetDefaultMongoServiceControllerConfiguration( string knownETag );
	}
}
