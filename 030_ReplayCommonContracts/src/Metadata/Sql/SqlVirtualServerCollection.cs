using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql
{
	/// <summary>
	/// Collection of MS SQL servers' representations
	/// </summary>
	[CollectionDataContract(Name = "sqlvsCollection", Namespace = Constants.XmlNamespace)]
	public class SqlVirtualServerCollection : Collection<SqlVirtualServer>
	{
	}
}
