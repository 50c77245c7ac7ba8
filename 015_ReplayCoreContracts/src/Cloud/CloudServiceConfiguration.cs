/*
 * Holds the persisted cloud settings: registered accounts, per-provider configurations, and the
 * location and size limit of the download cache. It also looks up an account by its id.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Cloud.Amazon;
using Replay.Common.Contracts.Cloud.OpenStack;
using Replay.Common.Contracts.Cloud.WindowsAzure;
using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
using Replay.Common.Contracts.Cloud.Google;

namespace Replay.Core.Contracts.Cloud
{
	/// <summary>
	/// Settings for various cloud services
	/// </summary>
	/// <remarks>Backup and restore this object. This object contains restorable fields that must be retained between restarts</remarks>
	[DataContract(Name = "cloudServiceConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Serializable]
	public class CloudServiceConfiguration
	{
		/// <summary>
		/// Every sub-object is created here, so instances built in code never start with a null
		/// member. DataContractSerializer does not run constructors, so a member missing from
		/// stored data comes back null.
		/// </summary>
		public CloudServiceConfiguration()
		{
			Accounts = new CloudAccountCollection();
			AzureCloudConfiguration = new AzureCloudConfiguration();
			AmazonCloudConfiguration = new AmazonCloudConfiguration();
			OpenStackCloudConfiguration = new OpenStackCloudConfiguration();
			GoogleCloudConfiguration = new GoogleCloudConfiguration();
			// The temp path is read when the object is constructed, and the cache folder is placed
			// under it.
			ArchiveFromCloudDataCacheLocation = Path.Combine(Path.GetTempPath(), "RalriDorDataCache");
			ArchiveFromCloudDataCacheMaxSizeBytes = 0;
		}

		[DataMember(Name = "cloudAccounts")]
		public CloudAccountCollection Accounts { get; set; }

		[DataMember(Name = "azureCloudConfiguration")]
		public AzureCloudConfiguration AzureCloudConfiguration { get; set; }

		[DataMember(Name = "amazonCloudConfiguration")]
		public AmazonCloudConfiguration AmazonCloudConfiguration { get; set; }

		[DataMember(Name = "openStackCloudConfiguration")]
		public OpenStackCloudConfiguration OpenStackCloudConfiguration { get; set; }

		[DataMember(Name = "googleCloudConfiguration")]
		public GoogleCloudConfiguration GoogleCloudConfiguration { get; set; }

		[DataMember(Name = "archiveFromCloudDataCacheLocation")]
		public string ArchiveFromCloudDataCacheLocation { get; set; }

		/// <summary>
		/// Serialized under this wire name as spelled, so stored data must use exactly this key.
		/// </summary>
		[DataMember(Name = "arhiveFromCloudDataCacheMaxSizeBytes")]
		public ulong ArchiveFromCloudDataCacheMaxSizeBytes { get; set; }

		public CloudAccount GetAccountById(Guid accountId)
		{
			// SingleOrDefault returns no account when no id matches and throws
			// InvalidOperationException when more than one account has the id.
			return Accounts.SingleOrDefault(x => x.AccountId == accountId);
		}
	}
}
