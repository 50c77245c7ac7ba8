using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Protection
{
	/// <summary>
	/// ESX protection rules.
	/// </summary>
	[Serializable]
	[DataContract(Name = "esxProtectionRules", Namespace = "http://ralridor.com/management/api/2010/05")]
	public sealed class EsxProtectionRules : ProtectionRules
	{
		/// <summary>
		/// Instantiates a new instance of the EsxProtectionRules class.
		/// </summary>
		public EsxProtectionRules()
		{
			// These explicit false values match the defaults; SetAllTo also covers both flags.
			ProtectPairedToAnotherCore = false;
			DeleteOldSnapshots = false;
		}

		/// <summary>
		/// If true, then delete old snapshot.
		/// </summary>
		[DataMember(Name = "deleteOldSnapshots")]
		public bool DeleteOldSnapshots { get; set; }

		/// <summary>
		/// If true, then protect machines connected to another core.
		/// </summary>
		[DataMember(Name = "protectPairedToAnotherCore")]
		public bool ProtectPairedToAnotherCore { get; set; }

		/// <summary>
		/// Sets all rules to the same value.
		/// </summary>
		/// <param name="value">The value to set all fields to.</param>
		public override void SetAllTo(bool value)
		{
			// The base class sets the shared flags first, then this class sets its own.
			base.SetAllTo(value);
			DeleteOldSnapshots = value;
			ProtectPairedToAnotherCore = value;
		}
	}
}
