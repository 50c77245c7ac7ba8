/*
 * Serializes a list of SQL virtual instances, writing each element under the item name
 * "sqlVirtualInstance".
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql
{
	[CollectionDataContract(Name = "sqlVirtualInstanceCollection", ItemName = "sqlVirtualInstance", Namespace = Constants.XmlNamespace)]
	public class SqlVirtualInstanceCollection : Collection<SqlVirtualInstance>
	{

	}
}
