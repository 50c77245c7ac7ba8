using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
	/// <summary>
	/// Represents group license constraint Type and value
	/// </summary>
	[DataContract]
	public class LicenseConstraint
	{
		/// <summary>
		/// Constraint type
		/// </summary>
		[DataMember]
		public ConstraintTypeDefinition ConstraintType { get; set; }

		/// <summary>
		/// Constraint value
		/// </summary>
		[DataMember]
		public string Value { get; set; }
	}
}
