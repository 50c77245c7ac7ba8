/*
 * Serializable list of driver change log files under the contract name "changeLogs". The second
 * constructor adds each item of the sequence in enumeration order, and a null sequence throws as
 * soon as it is enumerated.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Agent.Contracts.DriverChangeLogs
{
	[CollectionDataContract(Name = "changeLogs", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ChangeLogsCollection : Collection<DriverChangeLogFile>
	{
		public ChangeLogsCollection()
		{ }

		public ChangeLogsCollection(IEnumerable<DriverChangeLogFile> driverChangeLogFiles)
		{
			foreach (var file in driverChangeLogFiles)
			{
				this.Add(file);
			}
		}
	}
}
