using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Containers.Contracts;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;
using System;
using System.ComponentModel;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
	/// <summary>
	/// Experimental feature that allows protected machine to backup it's own data w/o RR Core
	/// </summary>
	[ServiceContract( Namespace = "http://vendor.example/management/api/2010/05" )]
	[ManagementService("selfbackup/")]
	[Description("Experimental feature that allows protected machine to backup it's own data w/o RR Core")]
	public interface ITransferManagementSelfBackup
	{
		/// <summary>
		/// Starts backup process
		/// </summary>
		[WebInvoke( Method = "POST", UriTemplate = "backup" )]
		[FaultContract( typeof( ServerError ) )]
		[Description("Starts backup process")]
		void StartSelfBackup( TransferRequestSelfBackup request );

		/// <summary>
		/// Gets progress of previously started backup information
		/// </summary>
		[WebGet( UriTemplate = "backup/{volumeName}/progress" )]
		[FaultContract( typeof( ServerError ) )]
		[Description("Gets progress of previously started backup information")]
		TransferProgressInfoSelfBackup GetVolumeTransferProgress( string volumeName );

		/// <summary>
		/// Gets list of backups in specified base snapshot directory
		/// </summary>
		[WebGet( UriTemplate = "backups/{baseSnapshotDirectory}" )]
		[FaultContract( typeof( ServerError ) )]
		[Description("Gets a list of all backups in specified directory")]
		VolumeSelfBackupInfoCollection GetAllBackups(string baseSnapshotDirectory);

		/// <summary>
		/// Gets of backups of specified volume directory name from base snapshot directory
		/// </summary>
		[WebGet( UriTemplate = "backups/{baseSnapshotDirectory}/{volumeDirectoryName}" )]
		[FaultContract( typeof( ServerError ) )]
		[Description("Gets a list of all backups of specified volume in specified directory")]
		VolumeSelfBackupInfoCollection GetVolumeBackups(string baseSnapshotDirectory, string volumeDirectoryName);

		/// <summary>
		/// Gets backup information for specified backup
		/// </summary>
		[WebGet( UriTemplate = "backups/{baseSnapshotDirectory}/{volumeDirectoryName}/{epoch}" )]
		[FaultContract( typeof( ServerError ) )]
		[Description("Gets information about specified backup")]
		VolumeSelfBackupInfo GetBackupInfo( string baseSnapshotDirectory, string volumeDirectoryName, string epoch );
	}

}
