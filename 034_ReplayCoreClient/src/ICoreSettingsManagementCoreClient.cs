/*
 * Declares the client contract for core settings, client timeout settings and the core install
 * path. Each operation comes as a blocking call and a Start-prefixed twin that returns a Task. The
 * read operations also have Cached forms that take a knownETag string and return a CachedResponse
 * wrapper in place of the bare value.
 */
using System.Threading.Tasks;
using Replay.Core.Contracts.Settings;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface ICoreSettingsManagementCoreClient
	{
		void ResetConnection();
		CoreSettings GetCoreSettings();
		Task<CoreSettings> StartGetCoreSettings();
		CachedResponse<CoreSettings> CachedGetCoreSettings( string knownETag );
		Task<CachedResponse<CoreSettings>> StartCachedGetCoreSettings( string knownETag );
		void SetCoreSettings( CoreSettings coreSettings );
		Task StartSetCoreSettings( CoreSettings coreSettings );
		/// <summary>
		/// Both validation forms return nothing, so a caller gets no result object back and learns
		/// of a rejected port setting only through whatever the implementation throws.
		/// </summary>
		void ValidatePortSettings( CoreSettings coreSettings );
		Task StartValidatePortSettings( CoreSettings coreSettings );
		ClientTimeoutSettings GetClientTimeout();
		Task<ClientTimeoutSettings> StartGetClientTimeout();
		CachedResponse<ClientTimeoutSettings> CachedGetClientTimeout( string knownETag );
		Task<CachedResponse<ClientTimeoutSettings>> StartCachedGetClientTimeout( string knownETag );
		void SetClientTimeout( ClientTimeoutSettings settings );
		Task StartSetClientTimeout( ClientTimeoutSettings settings );
		string GetCoreInstallPath();
		Task<string> StartGetCoreInstallPath();
		CachedResponse<string> CachedGetCoreInstallPath( string knownETag );
		Task<CachedResponse<string>> StartCachedGetCoreInstallPath( string knownETag );
	}
}
