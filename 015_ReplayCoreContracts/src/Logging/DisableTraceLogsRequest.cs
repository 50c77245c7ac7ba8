/*
 * Request carrying a collection of strings that name the trace logs to disable. The value is given
 * at construction, and the private setter still lets the data contract serializer fill it in.
 */
using System.Collections.Specialized;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Logging
{
	[DataContract(Namespace = Constant.ApiNamespace, Name = "disableTraceLogsRequest")]
	public class DisableTraceLogsRequest
	{
		public DisableTraceLogsRequest(StringCollection disableTraceLogs)
		{
			DisableTraceLogs = disableTraceLogs;
		}

		[DataMember(Name = "disableTraceLogs")]
		public StringCollection DisableTraceLogs { get; private set; }
	}
}
