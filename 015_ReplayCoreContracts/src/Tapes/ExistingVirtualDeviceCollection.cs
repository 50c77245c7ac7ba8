using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// Defines the class for passing collection of existing virtual device ids that are in use by backup targets
	/// </summary>
	[CollectionDataContract(Name = "existingVirtualDeviceCollection", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class ExistingVirtualDeviceCollection : System.Collections.ObjectModel.Collection<string>
	{
		/// <summary>
		/// Parameterless constructor kept so the serializer can create an empty collection before
		/// adding items.
		/// </summary>
		public ExistingVirtualDeviceCollection()
		{
		}

		/// <summary>
		/// Copies each id in order; duplicates are kept, and a null list throws when enumerated.
		/// </summary>
		public ExistingVirtualDeviceCollection(IEnumerable<string> list)
		{
			foreach (string deviceId in list)
			{
				this.Add(deviceId);
			}
		}
	}
}
