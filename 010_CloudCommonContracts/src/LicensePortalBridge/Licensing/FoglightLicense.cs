using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
	/// <summary>
	/// Represents Foglight license
	/// </summary>
	[DataContract]
	public class FoglightLicense : LicenseNumber
	{
		/// <summary>
		/// Sets total amount of products supported by license
		/// </summary>
		/// <value>
		/// The product.
		/// </value>
		[DataMember]
		public string Product { get; set; }

		/// <summary>
		/// Sets quantity of product supported by license
		/// </summary>
		/// <value>
		/// The sub product.
		/// </value>
		[DataMember]
		public string SubProduct { get; set; }
		/// <summary>
		/// Per-restriction limits keyed by name; a null value is stored as a distinct state, not as
		/// zero.
		/// </summary>
		[DataMember]
		public Dictionary<string, int?> Restrictions { get; set; }
	}
}
