/*
 * Describes one Exchange mail store for rollback: name, database path, distinguished name,
 * public-folder flag and the volume holding the database. The companion collection serializes a
 * list of these, and tags each item exchange2007MailStore.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Rollback
{
	[DataContract(Name = "exchange2007MailStore", Namespace = DataContractNamespaces.Management)]
	public class Exchange2007MailStore
	{
		[DataMember(Name = "name")]
		public string Name { get; set; }

		[DataMember(Name = "exchangeDatabasePath")]
		public string ExchangeDatabasePath { get;  set; }

		[DataMember(Name = "distinguishedName")]
		public string DistinguishedName { get; set; }

		/// <summary>
		/// Not marked required, so it reads as false when the payload omits it.
		/// </summary>
		[DataMember(Name = "isPublicFolder")]
		public bool IsPublicFolder { get; set; }

		[DataMember(Name = "exchangeDatabaseVolume")]
		public VolumeName ExchangeDatabaseVolume { get; set; }
	}

	[CollectionDataContract(Name = "exchange2007MailStoresCollection", ItemName="exchange2007MailStore", Namespace = DataContractNamespaces.Management)]
	public class Exchange2007MailStoresCollection : Collection<Exchange2007MailStore>
	{
	}
}
