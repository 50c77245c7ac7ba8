using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
	/// <summary>
	/// Represents the device activity state.
	/// </summary>
	[DataContract]
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Backward Compatibility")]
	public enum StateEnum
	{
		/// <summary>
		/// Represents the failure activity state.
		/// </summary>
		[EnumMember]
		Failure,

		/// <summary>
		/// Represents the success activity state.
		/// </summary>
		[EnumMember]
		Success
	}
}
