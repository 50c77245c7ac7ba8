/*
 * List of folder selections, serialized as foldersToRestore with one folderToRestore element per
 * item.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[CollectionDataContract(Name = "foldersToRestore", ItemName = "folderToRestore", Namespace = Constant.ApiNamespace)]
	public sealed class FolderToRestoreCollection : Collection<FolderToRestore>
	{
	}
}
