using System;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
	/// <summary>
	/// Represents the restriction type.
	/// </summary>
	[Flags]
	public enum RestrictionType
	{
		/// <summary>
		/// Represents the restrictions which are enabled.
		/// </summary>
		Enabled = 0,

		/// <summary>
		/// Represents the manualy disabled restrictions.
		/// </summary>
		ManualDisabled = 1,

		/// <summary>
		/// Represents the scheduled disabled ones.
		/// </summary>
		ScheduledDisabled = 16,

		/// <summary>
		/// Represents the disabled ones.
		/// </summary>
		Disabled = ManualDisabled | ScheduledDisabled,
	}
}
