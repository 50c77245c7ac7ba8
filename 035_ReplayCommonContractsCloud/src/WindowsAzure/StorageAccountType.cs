using Microsoft.Azure.Management.Storage.Fluent.Models;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
	/// <summary>
	/// Unknown is 0 and is therefore the default. The numbered values must stay stable for stored
	/// settings.
	/// </summary>
	public enum StorageAccountType
	{
		/// <summary>
		/// Unknown.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// SkuName - Standard_LRS.
		/// Account Type Name - Standard Locally-redundant storage.
		/// </summary>
		StandardLrs = 1,

		/// <summary>
		/// SkuName - Standard_GRS.
		/// Account Type Name - Standard Geo-redundant storage.
		/// </summary>
		StandardGrs = 2,

		/// <summary>
		/// SkuName - Standard_RAGRS.
		/// Account Type Name - Standard Read access geo-redundant storage. 
		/// </summary>
		StandardRagrs = 3,

		/// <summary>
		/// SkuName - Standard_ZRS.
		/// Account Type Name - Standard Zone-redundant storage.
		/// </summary>
		StandardZrs = 4,

		/// <summary>
		/// SkuName - Premium_LRS.
		/// Account Type Name - Premium Locally-redundant storage.
		/// </summary>
		PremiumLrs = 5
	}
}
