using System.Collections.Generic;
using Replay.Common.Contracts.ServiceModel;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
	/// <summary>
	/// List of manifests
	/// </summary>
	public class VolumeSelfBackupInfoCollection
	{

	}
}
