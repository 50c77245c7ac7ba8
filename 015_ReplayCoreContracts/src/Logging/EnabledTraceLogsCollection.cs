/*
 * Ordered, serializable list of trace log entries. The copying constructor calls ToList, so it
 * keeps its own snapshot and later changes to the source sequence do not show here. A null source
 * throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Logging
{
	[Serializable]
	[CollectionDataContract(Name = "loggingService", Namespace = Constant.ApiNamespace)]
	public class EnabledTraceLogsCollection : Collection<EnabledTraceLog>
	{
		public EnabledTraceLogsCollection()
		{
		}

		public EnabledTraceLogsCollection(IEnumerable<EnabledTraceLog> collection) : base(collection.ToList())
		{
		}
	}
}
