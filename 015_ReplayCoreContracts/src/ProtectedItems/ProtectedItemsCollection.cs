using System.Runtime.Serialization;

namespace Replay.Core.Contracts.ProtectedItems
{
	/// <summary>
	/// Defines the class containing a ProtectedItems collection of <see cref="ProtectedItem" />s.
	/// </summary>
	[CollectionDataContract(Name = "protectedItems", ItemName = "item", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class ProtectedItemsCollection: System.Collections.ObjectModel.Collection<ProtectedItem>
	{
	}
}
