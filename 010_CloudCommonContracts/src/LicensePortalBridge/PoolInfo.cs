using System.Runtime.Serialization;
using Cloud.Common.Contracts.LicensePortalBridge.Licensing;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Represents information about pool
	/// </summary>
	[DataContract]
	public class PoolInfo
	{
		/// <summary>
		/// Indicates whether pool is enabled or disabled
		/// </summary>
		[DataMember]
		public bool IsEnabled { get; set; }
		
		/// <summary>
		/// Defines pool maximum capacity
		/// </summary>
		[DataMember]
		public int PoolSize { get; set; }
		
		/// <summary>
		/// Defines pool type
		/// </summary>
		[DataMember]
		public PoolTypeDefinition PoolType { get; set; }
	}
}
