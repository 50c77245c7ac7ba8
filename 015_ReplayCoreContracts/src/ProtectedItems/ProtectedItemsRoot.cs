using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.ProtectedItems
{
	/// <summary>
	/// Defines the class for serialization of the ProtectedItem.
	/// This object is serialized and passed to client for visualization.
	/// </summary>
	[DataContract(Name = "protectedItemsRoot", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class ProtectedItemsRoot
	{
		/// <summary>
		/// The setter is private, so callers fill this list instead of replacing it.
		/// </summary>
		public ProtectedItemsRoot()
		{
			ProtectedItems = new ProtectedItemsCollection();
		}

		/// <summary>
		/// Gets or sets the displayName.
		/// </summary>
		[DataMember(Name = "displayName")]
		public string DisplayName { get; set; }

		/// <summary>
		/// Gets or sets the protectedItems.
		/// </summary>
		[DataMember(Name = "protectedItems")]
		public ProtectedItemsCollection ProtectedItems { get; private set; }
	}
}
