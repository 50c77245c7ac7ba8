using System.ComponentModel.DataAnnotations;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
	/// <summary>
	/// Represents the repository type.
	/// </summary>
	public enum RepositoryType
	{
		/// <summary>
		/// No repository is currently selected
		/// </summary>
		None = 0,

		/// <summary>
		/// Represents the o3e repository.
		/// </summary>
		[Display(Name = "QoreStor")]
		O3E = 1,

		/// <summary>
		/// Represents the DVM repository.
		/// </summary>
		DVM = 2,
	}
}
