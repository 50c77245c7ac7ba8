/*
 * Serializable collection of server configurations.
 */
using Replay.Common.O3E.Phantom.Contracts;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
	[CollectionDataContract(
		Name = "o3eServerConfigurations",
		ItemName = "o3eServerConfiguration",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3EServerConfigurationCollection : Collection<O3EServerConfiguration>
	{
		public O3EServerConfigurationCollection()
		{
		}

		/// <summary>
		/// ToList takes a copy of items, so the collection does not follow later changes to the
		/// source; a null sequence throws ArgumentNullException.
		/// </summary>
		public O3EServerConfigurationCollection(IEnumerable<O3EServerConfiguration> items)
			:	base(items.ToList())
		{
		}
	}
}
