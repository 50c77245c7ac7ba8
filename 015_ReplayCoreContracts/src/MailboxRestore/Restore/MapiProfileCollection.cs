/*
 * List of profiles, serialized as mapiProfiles with one mapiProfile element per item.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[CollectionDataContract(Name = "mapiProfiles", ItemName = "mapiProfile", Namespace = Constant.ApiNamespace)]
	public sealed class MapiProfileCollection : Collection<MapiProfile>
	{
	}
}
