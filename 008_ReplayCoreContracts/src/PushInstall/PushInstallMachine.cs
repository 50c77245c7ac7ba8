using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Transfer;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Core.Contracts.PushInstall
{
	/// <summary>
	/// Push install machine.
	/// </summary>
	[DataContract(Name = "pushInstallMachine", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class PushInstallMachine : MachineInfo
	{
		/// <summary>
		/// Sets SshPort to 22 again; the collection starts empty, so callers can add configurations
		/// straight away.
		/// </summary>
		public PushInstallMachine()
		{
			ProtectionGroupConfigurations = new AgentProtectionGroupConfigurationCollection();
			SshPort = AgentConstants.DefaultSshPort;
		}

		/// <summary>
		/// Deploy action.
		/// </summary>
		[DataMember(Name = "deployAction")]
		public DeployAction DeployAction { get; set; }

		/// <summary>
		/// Protection pause configuration.
		/// </summary>
		[DataMember(Name = "pauseConfiguration")]
		public ProtectionPauseConfiguration PauseConfiguration { get; set; }

		/// <summary>
		/// Protection storage configuration.
		/// </summary>
		[DataMember(Name = "protectionStorageConfiguration")]
		public AgentProtectionStorageConfiguration ProtectionStorageConfiguration { get; set; }

		/// <summary>
		/// Protection group configurations.
		/// </summary>
		[DataMember(Name = "protectionGroupConfigurations")]
		public AgentProtectionGroupConfigurationCollection ProtectionGroupConfigurations { get; set; }

		/// <summary>
		/// If true, the machine should be protected with the default configuration.
		/// </summary>
		[DataMember(Name = "fillWithDefaultProtectionConfiguration")]
		public bool FillWithDefaultProtectionConfiguration { get; set; }

		/// <summary>
		/// If true, reboot after XP drivers installation will be ignored.
		/// </summary>
		[DataMember(Name = "ignoreXPDriversReboot")]
		public bool IgnoreXPDriversReboot { get; set; }

		/// <summary>
		/// Is validation failed.
		/// </summary>
		[DataMember(Name = "isValidationFailed")]
		public bool IsValidationFailed { get; set; }

		/// <summary>
		/// Reason of a failure.
		/// </summary>
		[DataMember(Name = "failureReason")]
		public ServerError FailureReason { get; set; }

		/// <summary>
		/// Resume protection after upgrade.
		/// </summary>
		[DataMember(Name = "resumeProtectionAfterUpgrade")]
		public bool ResumeProtectionAfterUpgrade { get; set; }
	}
}
