/*
 * Describes an Exchange server for rollback: version, credentials, storage groups and mail stores.
 * The version has a private setter, so outside the serializer it is fixed by the constructor.
 */
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Exchange;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
	[DataContract(Name = "exchange", Namespace = DataContractNamespaces.Management)]
	public class ExchangeServer
	{
		public ExchangeServer(ExchangeServerVersion version)
		{
			ExchangeServerVersion = version;
			// Both collections start empty so callers can add to them without null checks; the
			// data contract serializer skips constructors, so deserialized values come only from
			// the payload.
			StorageGroups = new Exchange2007StorageGroupsCollection();
			MailStores = new Exchange2010MailStoresCollection();
		}

		[DataMember(Name = "storageGroups")]
		public Exchange2007StorageGroupsCollection StorageGroups { get; private set; }

		[DataMember(Name = "mailStores")]
		public Exchange2010MailStoresCollection MailStores { get; private set; }

		[DataMember(Name = "credentials")]
		public BaseCredentials Credentials { get; set; }

		[DataMember(Name = "version")]
		public ExchangeServerVersion ExchangeServerVersion { get; private set; }
	}
}
