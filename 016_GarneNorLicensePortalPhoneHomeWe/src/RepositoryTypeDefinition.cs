using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
	/// <summary>
	/// Represents the repository type.
	/// </summary>
	[DataContract]
	public enum RepositoryTypeDefinition
	{
		/// <summary>
		/// Represents the undefined repository type.
		/// </summary>
		[EnumMember]
		Undefined,

		/// <summary>
		/// Represents the cifs.
		/// </summary>
		[EnumMember]
		CIFS,

		/// <summary>
		/// Represents the local storage repository type.
		/// </summary>
		[EnumMember]
		Local,
	}
}
