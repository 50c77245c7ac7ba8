using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Transfer
{
	/// <summary>
	/// Represents a collection of Incompatible Product Info
	/// </summary>
	[CollectionDataContract(Name = "incompatibleProductCollection", ItemName = "incompatibleProductInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class IncompatibleProductCollection : Collection<IncompatibleProductInfo>
	{
	}
}
