/*
 * List of PST file entries, serialized as pstFiles with one pstFile element each.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[CollectionDataContract(Name = "pstFiles", ItemName = "pstFile", Namespace = Constant.ApiNamespace)]
	public class PstFileCollection : Collection<PstFile>
	{
	}
}
