/*
 * Address book entry with a display name and a distinguished name, serialized in that order.
 * ToString gives for example "Ann (CN=Ann)"; a null part shows as empty text.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[DataContract(Name = "addressBookEntry", Namespace = Constant.ApiNamespace)]
	public sealed class AddressBookEntry
	{
		[DataMember(Name = "displayName", Order = 1)]
		public string DisplayName { get; set; }

		[DataMember(Name = "distinguishedName", Order = 2)]
		public string DistinguishedName { get; set; }

		public override string ToString()
		{
			return DisplayName + " (" + DistinguishedName + ")";
		}
	}
}
