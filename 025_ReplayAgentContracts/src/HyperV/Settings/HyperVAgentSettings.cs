/*
 * Hyper-V agent options. When built in code, resuming paused machines is allowed and the wait for
 * snapshot operation status defaults to 60 seconds.
 */
using System;
using System.Runtime.Serialization;
using Replay.Agent.Contracts;

namespace Replay.Agent.Contracts.HyperV.Settings
{
	[Serializable]
	[DataContract(Name = "hyperVAgentSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class HyperVAgentSettings
	{
		public HyperVAgentSettings()
		{
			AllowResumePausedMachines = true;
			WaitSnapshotOperationStatusTimeout = TimeSpan.FromSeconds(60);
		}

		[DataMember(Name = "allowResumePausedMachines")]
		public bool AllowResumePausedMachines { get; set; }

		[DataMember(Name = "waitSnapshotOperationStatusTimeout")]
		public TimeSpan WaitSnapshotOperationStatusTimeout { get; set; }
	}
}
