using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Common.Contracts.NetVaultClient;

namespace Replay.Core.Contracts.Tapes
{
	/// <summary>
	/// Defines the class containing a collection of <see cref="TapeDevice" />.
	/// </summary>
	[CollectionDataContract(Name = "tapeDeviceCollection", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class TapeDeviceCollection : System.Collections.ObjectModel.Collection<TapeDevice>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TapeDeviceCollection"/> class.
		/// </summary>
		public TapeDeviceCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TapeDeviceCollection"/> class.
		/// </summary>
		/// <param name="list">Enumeration of elements to add in new collection.</param>
		public TapeDeviceCollection(IEnumerable<TapeDevice> list)
		{
			// Items are copied one by one, keeping order and duplicates; a null list throws before
			// anything is added.
			foreach (TapeDevice tapeDevice in list)
			{
				// Calls the base Add directly, so any Add override in a subclass is bypassed while
				// copying.
				base.Add(tapeDevice);
			}
		}
	}
}
