/*
 * List of address book entries, serialized as addressBookEntries with one addressBookEntry element
 * per item.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[CollectionDataContract(Name = "addressBookEntries", ItemName = "addressBookEntry", Namespace = Constant.ApiNamespace)]
	public sealed class AddressBookEntryCollection : Collection<AddressBookEntry>
	{
	}
}
