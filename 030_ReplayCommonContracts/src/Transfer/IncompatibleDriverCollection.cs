using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Transfer
{
	/// <summary>
	/// Represents a collection of Incompatible Driver Info
	/// </summary>
	[CollectionDataContract(Name = "incompatibleDriverCollection", ItemName = "incompatibleDriverInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class IncompatibleDriverCollection : Collection<IncompatibleDriverInfo>
	{
	}
}
