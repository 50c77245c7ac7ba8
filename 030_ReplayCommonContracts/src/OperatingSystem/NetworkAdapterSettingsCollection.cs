using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.OperatingSystem
{
	/// <summary>
	/// Class NetworkAdapterSettingsCollection.
	/// </summary>
	[CollectionDataContract(Name = "networkAdapterSettingsCollection", ItemName = "networkAdapterSettings", Namespace = Constants.XmlNamespace)]
	public class NetworkAdapterSettingsCollection : Collection<NetworkAdapterSettings>
	{
	}
}
