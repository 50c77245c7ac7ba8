/*
 * Request carrying the trace log entries to enable, given once through the constructor. The
 * private setter lets deserialization fill the value while callers cannot replace it.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Logging
{
	[DataContract(Namespace = Constant.ApiNamespace, Name = "enableTraceLogsRequest")]
	public class EnableTraceLogsRequest
	{
		public EnableTraceLogsRequest(EnabledTraceLogsCollection enabledTraceLogs)
		{
			EnabledTraceLogs = enabledTraceLogs;
		}

		[DataMember(Name = "enabledTraceLogs")]
		public EnabledTraceLogsCollection EnabledTraceLogs { get; private set; }
	}
}
