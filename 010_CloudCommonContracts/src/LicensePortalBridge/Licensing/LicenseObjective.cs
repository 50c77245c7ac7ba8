using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
	/// <summary>
	/// Describes license information
	/// </summary>
	[DataContract]
	public class LicenseObjective
	{
		/// <summary>
		/// Quantity of objetive - agents, protected capacity.
		/// </summary>
		/// <value>
		/// The quantity.
		/// </value>
		[DataMember]
		public int? Quantity { get; set; }

		/// <summary>
		/// Unit of measure for a quantity of objective
		/// </summary>
		/// <value>
		/// The unit of measure.
		/// </value>
		[DataMember]
		public UnitOfMeasure UnitOfMeasure { get; set; }
	}
}
