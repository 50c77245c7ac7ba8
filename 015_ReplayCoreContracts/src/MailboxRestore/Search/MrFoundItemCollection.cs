/*
 * List of MrFoundItem values, serialized as mrFoundItems with one mrFoundItem element per item.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.MailboxRestore.Search
{
	[CollectionDataContract(Name = "mrFoundItems", ItemName = "mrFoundItem", Namespace = Constant.ApiNamespace)]
	public class MrFoundItemCollection : Collection<MrFoundItem>
	{
	}
}
