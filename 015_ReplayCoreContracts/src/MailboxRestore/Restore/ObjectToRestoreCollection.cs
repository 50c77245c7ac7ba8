/*
 * List of restore targets, serialized as objectsToRestore with one objectToRestore element per
 * item.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.MailboxRestore.Restore
{
	[CollectionDataContract(Name = "objectsToRestore", ItemName = "objectToRestore", Namespace = Constant.ApiNamespace)]
	public class ObjectToRestoreCollection : Collection<ObjectToRestore>
	{
	}
}
