using System;
using System.Runtime.Serialization;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Provides set of settings to customize bahavior of request processor.
	/// </summary>
	[DataContractAttribute( Name = "requestProcessorConfiguration", Namespace = CommonNamespaces.ApiDocumentation )]
	[Serializable]
	public class RequestProcessorConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RequestProcessorConfiguration"/> class.
		/// </summary>
		public RequestProcessorConfiguration()
		{
			// Defaults: at most 100 concurrent expensive requests and a monitor run every 5
			// seconds.
			ConcurrentRequests      = 100;
			MonitorIntervalSeconds  = 5;
			// Trailing dot is intentional; owners append a suffix, giving names such as
			// "HttpRequestProcessor.ServiceHost".
			LoggerName = "HttpRequestProcessor.";
		}

		/// <summary>
		/// Gets or sets maximum number of concurrent expensive requests.
		/// </summary>
		[DataMemberAttribute( Name = "concurrentExpensiveRequests" )]
		public uint ConcurrentRequests
		{
			// Unsigned, so a negative limit cannot be set; zero is accepted by the type and is not
			// checked here.
			get; set;
		}

		/// <summary>
		/// Gets or sets number of seconds to sleep between monitor runs.
		/// </summary>
		[DataMemberAttribute ( Name = "monitorIntervalSeconds" )]
		public uint MonitorIntervalSeconds
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the name for processor diagnostic log.
		/// </summary>
		[DataMemberAttribute ( Name = "loggerName" )]
		public string LoggerName
		{
			get; set;
		}
	};
}
