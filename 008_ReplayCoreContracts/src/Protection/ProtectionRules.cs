using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Protection
{
	/// <summary>
	/// Contains member variables, which are used to specify various virtual machine protection rule options. 
	/// </summary>
	[Serializable]
	[DataContract(Name = "protectionRules", Namespace = "http://ralridor.com/management/api/2010/05")]
	[KnownType(typeof(HyperVProtectionRules))]
	[KnownType(typeof(EsxProtectionRules))]
	public class ProtectionRules
	{
		/// <summary>
		/// Orphaned machines and machines with recovery points are allowed by default; agentless
		/// protection is not.
		/// </summary>
		public ProtectionRules()
		{
			ProtectOrphaned = true;
			ProtectWithRecoveryPoints = true;
			ProtectAgentlessly = false;
		}

		/// <summary>
		/// If true, then allows to protect orphaned machines.
		/// </summary>
		[DataMember(Name = "protectOrphaned")]
		public bool ProtectOrphaned { get; set; }

		/// <summary>
		/// If true, then allows protect machines with a recovery points.
		/// </summary>
		[DataMember(Name = "protectWithRecoveryPoints")]
		public bool ProtectWithRecoveryPoints { get; set; }

		/// <summary>
		/// If true, then allows to protect virtual machines agentlessly.
		/// </summary>
		[DataMember(Name = "protectAgentlessly")]
		public bool ProtectAgentlessly { get; set; }

		/// <summary>
		/// Sets all rules to the same value.
		/// </summary>
		/// <param name="value">The value to set all fields to.</param>
		public virtual void SetAllTo(bool value)
		{
			// Derived classes call this and then set their own flags.
			ProtectOrphaned = value;
			ProtectAgentlessly = value;
			ProtectWithRecoveryPoints = value;
		}
	}
}
