using Replay.Common.Contracts.ServiceModel;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
	/// <summary>
	/// Manifest for specific self-backup
	/// </summary>
	public class VolumeSelfBackupInfo
	{

	}
}
