/*
 * Client contract for DVM performance logging settings. Reads return DvmPerformanceLoggingInfo,
 * plain or cached against a knownETag. Updates send a DvmPerformanceLoggingDescriptor, a different
 * type from the one that is read.
 */
using System.Threading.Tasks;
using Replay.Core.Contracts.DedupeVolumeManager;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface IDvmPerformanceLoggingManagementCoreClient
	{
		void ResetConnection();
		DvmPerformanceLoggingInfo GetSettings();
		Task<DvmPerformanceLoggingInfo> StartGetSettings();
		CachedResponse<DvmPerformanceLoggingInfo> CachedGetSettings( string knownETag );
		Task<CachedResponse<DvmPerformanceLoggingInfo>> StartCachedGetSettings( string knownETag );
		void UpdateSettings( DvmPerformanceLoggingDescriptor settings );
		Task StartUpdateSettings( DvmPerformanceLoggingDescriptor settings );
	}
}
