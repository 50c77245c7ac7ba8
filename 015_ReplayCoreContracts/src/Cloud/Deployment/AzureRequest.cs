using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Cloud.Credentials;
using Replay.Common.Contracts.Cloud.WindowsAzure;

namespace Replay.Core.Contracts.Cloud.Deployment
{
	/// <summary>
	/// Identifies an Azure account, storage account, container and region for data queries.
	/// Data contract which is used to get available items from Azure account.
	/// Used as a single parameter for the 
	/// <see cref="IAzureResourceManagerCloudService.GetAvailableStorageAccounts"/>, <see cref="IAzureResourceManagerCloudService.GetLocations"/>
	/// methods.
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

		#region properties

		/// <summary>
		/// Gets a value which represents <see cref="System.Security.Cryptography.X509Certificates.X509Certificate2"/> object which will be used as an authenticator.
		/// </summary>
		public AzureCertificateCredentials AzureCertificateCredentials { get; set; }

		/// <summary>
		/// Gets a list collection which represents Azure account management information.
		/// </summary>
		public AzureManagementOptionsCollection AzureManagementInfo { get; set; }
		#endregion
	}
}
