/*
 * Data contracts for a list of SQL virtual instance descriptions, each carrying only a name,
 * serialized under the same management API namespace.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Clusters
{
	/// <summary>
	/// Each element is written as a sqlVirtualInstanceDescription item inside the collection
	/// element.
	/// </summary>
	[CollectionDataContract(
		Name = "sqlVirtualInstanceDescriptionCollection",
		ItemName = "sqlVirtualInstanceDescription",
		Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class SqlVirtualInstanceDescriptionCollection : System.Collections.ObjectModel.Collection<SqlVirtualInstanceDescription>
	{
	}

	[DataContract(Name = "sqlVirtualInstanceDescription", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class SqlVirtualInstanceDescription
	{
		[DataMember(Name = "name")]
		public string Name { get; set; }
	}
}
