using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Cloud.Deployment
{
	/// <summary>
	/// Identifies an Azure account, storage account, container and region for data queries.
	/// </summary>
	[DataContract(Name = "azureRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Description("Request for retrieving Azure data")]
	[Serializable]
	public class AzureRequest
	{
		/// <summary>
		/// The account id is passed as a string, not a Guid.
		/// </summary>
		[DataMember(Name = "cloudAccountId")]
		[Description("Registered WindowsAzureRM cloud account id")]
		public string CloudAccountId { get; set; }

		[DataMember(Name = "storageAccountName")]
		[Description("Storage account name")]
		public String StorageAccountName { get; set; }

		[DataMember(Name = "container")]
		[Description("container")]
		public String ContainerName { get; set; }

		[DataMember(Name = "locationRegionName")]
		[Description("Location Region Name")]
		public String LocationRegionName { get; set; }
	}
}
