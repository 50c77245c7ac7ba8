using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Protection
{
	/// <summary>
	/// Contains member variables, which are used to specify various virtual machine protection rule options. 
	/// </summary>
	[Serializable]
	[DataContract(Name = "hyperVProtectionRules", Namespace = "http://ralridor.com/management/api/2010/05")]
	public sealed class HyperVProtectionRules : ProtectionRules
	{
		/// <summary>
		/// Instantiates a new instance of the HyperVProtectionRules class.
		/// </summary>
		public HyperVProtectionRules()
		{
			// The agent install, upgrade and ProtectShareowner options start enabled; the other
			// options start disabled.
			InstallAgent = true;
			UpgradeAgent = true;
			ProtectShareowner = true;
			ProtectWithoutUnsupportedDisk = false;
			SaveConfigurationFiles = false;
		}

		/// <summary>
		/// If true, then it is allowed to install agent remotely.
		/// </summary>
		[DataMember(Name = "installAgent")]
		public bool InstallAgent { get; set; }

		/// <summary>
		/// If true, then it is allowed to upgrade agent remotely.
		/// </summary>
		[DataMember(Name = "upgradeAgent")]
		public bool UpgradeAgent { get; set; }

		/// <summary>
		/// If true, then protect shared-noting machine twice from the each core it located.
		/// </summary>
		[DataMember(Name = "protectShareowner")]
		public bool ProtectShareowner { get; set; }

		/// <summary>
		/// Save configuration files(e.g. autounattend.xml).
		/// </summary>
		[DataMember(Name = "saveConfigurationFiles")]
		public bool SaveConfigurationFiles { get; set; }

		/// <summary>
		/// If true, then unsupported disks will be ignored.
		/// </summary>
		[DataMember(Name = "protectWithoutUnsupportedDisk")]
		public bool ProtectWithoutUnsupportedDisk { get; set; }

		/// <summary>
		/// Sets all rules to the same value.
		/// </summary>
		/// <param name="value">The value to set all fields to.</param>
		public override void SetAllTo(bool value)
		{
			// Every flag in this class is set, so all of them match the value after the call.
			base.SetAllTo(value);
			InstallAgent = value;
			ProtectShareowner = value;
			ProtectWithoutUnsupportedDisk = value;
			UpgradeAgent = value;
			SaveConfigurationFiles = value;
		}
	}
}
