using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Core.Contracts.Mounts;
using WCFClientBase;
using System.Collections.Generic;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Mounts;
using Replay.Common.Contracts;

namespace Replay.Core.Client
{
	/// <summary>
	/// Client contract for local mounts of recovery points. StartMount requires an activated
	/// license and returns the new job's id as a string. StartStartMount is the task form of that
	/// call, since every task variant here takes a Start prefix on top of the operation name.
	/// Dismount is keyed by the mounted volume name, while the agent-scoped calls are keyed by
	/// agent id, so the two identifiers must not be mixed up. GetMounts may be slow, which makes
	/// its Cached variants the cheaper choice for repeated polling. VerifyVolumeImagesMountability
	/// takes the same LocalMountJobRequest as StartMount, so it can check a request before that
	/// request is submitted. GetAvailableLocalDriveLetters returns letters in alphabetical order,
	/// so callers can take the first entry as a default.
	/// </summary>
	public interface ILocalMountManagementCoreClient
	{
		#region ResetConnection
		/// <summary>
		/// Closes connection to physical LocalMount server which was open since last call of AcquireLocalMountServer.
		/// </summary>
		void ResetConnection();
		#endregion

		#region Mounting

		/// <summary>
		/// Starts new mount job. Requires License to be activated (see LicensingCore interfaces).
		/// </summary>
		/// <param name="request">Mount description.</param>
		/// <returns>id of newly created mount job.</returns>
		string StartMount(LocalMountJobRequest request);
		
		/// <summary>
		/// Starts new mount job. Requires License to be activated (see LicensingCore interfaces).
		/// </summary>
		/// <param name="request">Mount description.</param>
		/// <returns>id of newly created mount job.</returns>
		Task<string> StartStartMount(LocalMountJobRequest request);
		#endregion // Mounting
		
		#region Browsing
		
		/// <summary>
		/// Gets list of established mounts. May take a long time to obtain accurate information.
		/// </summary>
		/// <returns>List of active mount jobs.</returns>
		LocalMountInfoCollection GetMounts();
		
		/// <summary>
		/// Gets list of established mounts. May take a long time to obtain accurate information.
		/// </summary>
		/// <returns>List of active mount jobs.</returns>
		Task<LocalMountInfoCollection> StartGetMounts();
		
		/// <summary>
		/// Gets list of established mounts. May take a long time to obtain accurate information.
		/// </summary>
		/// <returns>List of active mount jobs.</returns>
		CachedResponse<LocalMountInfoCollection> CachedGetMounts(string knownETag);
		
		/// <summary>
		/// Gets list of established mounts. May take a long time to obtain accurate information.
		/// </summary>
		/// <returns>List of active mount jobs.</returns>
		Task<CachedResponse<LocalMountInfoCollection>> StartCachedGetMounts(string knownETag);
		
		/// <summary>
		/// Gets mount list on specified agent
		/// </summary>
		/// <param name="agentId">Agent id</param>
		/// <returns>List of active mounts on specified agent</returns>
		LocalMountInfoCollection GetAgentMounts(string agentId);
		
		/// <summary>
		/// Gets mount list on specified agent
		/// </summary>
		/// <param name="agentId">Agent id</param>
		/// <returns>List of active mounts on specified agent</returns>
		Task<LocalMountInfoCollection> StartGetAgentMounts(string agentId);
		
		/// <summary>
		/// Gets mount list on specified agent
		/// </summary>
		/// <param name="agentId">Agent id</param>
		/// <returns>List of active mounts on specified agent</returns>
		CachedResponse<LocalMountInfoCollection> CachedGetAgentMounts(string agentId, string knownETag);
		
		/// <summary>
		/// Gets mount list on specified agent
		/// </summary>
		/// <param name="agentId">Agent id</param>
		/// <returns>List of active mounts on specified agent</returns>
		Task<CachedResponse<LocalMountInfoCollection>> StartCachedGetAgentMounts(string agentId, string knownETag);
		
		#endregion // Browsing
		
		#region Options
		
		/// <summary>
		/// Obtains general mount options
		/// </summary>
		/// <returns>Current settings</returns>
		Replay.Common.Contracts.Mounts.MountOptions GetMountOptions();
		
		/// <summary>
		/// Obtains general mount options
		/// </summary>
		/// <returns>Current settings</returns>
		Task<MountOptions> StartGetMountOptions();
		
		/// <summary>
		/// Obtains general mount options
		/// </summary>
		/// <returns>Current settings</returns>
		CachedResponse<MountOptions> CachedGetMountOptions(string knownETag);
		
		/// <summary>
		/// Obtains general mount options
		/// </summary>
		/// <returns>Current settings</returns>
		Task<CachedResponse<MountOptions>> StartCachedGetMountOptions(string knownETag);
		#endregion // Options
		
		#region Dismounting
		
		/// <summary>
		/// Tries to dismount the specified LocalMount
		/// </summary>
		/// <param name="mountedVolumeName">Mount.VolumeName</param>
		void Dismount(string mountedVolumeName);
		
		/// <summary>
		/// Tries to dismount the specified LocalMount
		/// </summary>
		/// <param name="mountedVolumeName">Mount.VolumeName</param>
		Task StartDismount(string mountedVolumeName);
		
		/// <summary>
		/// Dismounts all mounts
		/// </summary>
		void DismountAll();
		
		/// <summary>
		/// Dismounts all mounts
		/// </summary>
		Task StartDismountAll();
		
		/// <summary>
		/// Dismounts all mounts associated with specified agent
		/// </summary>
		/// <param name="agentId">agent id</param>
		void DismountAllAgent(string agentId);
		
		/// <summary>
		/// Dismounts all mounts associated with specified agent
		/// </summary>
		/// <param name="agentId">agent id</param>
		Task StartDismountAllAgent(string agentId);
		#endregion // Dismounting
		
		#region Verification
		
		/// <summary>
		/// Determines if the specified volume point can be mounted on this platform and appropriate tools is installed.
		/// </summary>
		/// <param name="volumeImageId">Volume image id.</param>
		/// <returns><b>true</b>, if volume can be mounted, otherwise <b>false</b>.</returns>
		bool IsVolumeFileSystemCompatible(string volumeImageId);
		
		/// <summary>
		/// Determines if the specified volume point can be mounted on this platform and appropriate tools is installed.
		/// </summary>
		/// <param name="volumeImageId">Volume image id.</param>
		/// <returns><b>true</b>, if volume can be mounted, otherwise <b>false</b>.</returns>
		Task<bool> StartIsVolumeFileSystemCompatible(string volumeImageId);
		
		/// <summary>
		/// Determines if all the specified volume points can be mounted on this platform and appropriate tools is installed.
		/// </summary>
		/// <param name="request">Mount description.</param>
		void VerifyVolumeImagesMountability(LocalMountJobRequest request);
		
		/// <summary>
		/// Determines if all the specified volume points can be mounted on this platform and appropriate tools is installed.
		/// </summary>
		/// <param name="request">Mount description.</param>
		Task StartVerifyVolumeImagesMountability(LocalMountJobRequest request);
		#endregion
		
		#region AvailableLocalDriveLetters
		/// <summary>
		/// Gets all unused drive letters on LocalMount machine
		/// </summary>
		/// <returns>List of available drive letters in alphabet order</returns>
		StringCollection GetAvailableLocalDriveLetters();
		
		/// <summary>
		/// Gets all unused drive letters on LocalMount machine
		/// </summary>
		/// <returns>List of available drive letters in alphabet order</returns>
		Task<StringCollection> StartGetAvailableLocalDriveLetters();
		
		/// <summary>
		/// Gets all unused drive letters on LocalMount machine
		/// </summary>
		/// <returns>List of available drive letters in alphabet order</returns>
		CachedResponse<StringCollection> CachedGetAvailableLocalDriveLetters(string knownETag);
		
		/// <summary>
		/// Gets all unused drive letters on LocalMount machine
		/// </summary>
		/// <returns>List of available drive letters in alphabet order</returns>
		Task<CachedResponse<StringCollection>> StartCachedGetAvailableLocalDriveLetters(string knownETag);
		#endregion // AvailableLocalDriveLetters
	}
}
