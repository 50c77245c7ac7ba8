/*
 * Holds the enabled trace log entries and the log target limits. The collection starts empty,
 * while LogTargetSettings starts null.
 */
using System.Runtime.Serialization;
using System;

namespace Replay.Core.Contracts.Logging
{
	[Serializable]
	[DataContract(Namespace = Constant.ApiNamespace, Name = "enabledTraceLogsConfiguration")]
	public class LoggingConfiguration
	{
		public LoggingConfiguration()
		{
			EnabledTraceLogs = new EnabledTraceLogsCollection();
		}

		[DataMember(Name = LoggingConfigurationName)]
		public EnabledTraceLogsCollection EnabledTraceLogs { get; set; }

		[DataMember(Name = "logTargetSettings")]
		public LogTargetSettings LogTargetSettings { get; set; }

		/// <summary>
		/// Same text as the CollectionDataContract name of EnabledTraceLogsCollection, so the
		/// member and the collection type share the element name "loggingService".
		/// </summary>
		public const string LoggingConfigurationName = "loggingService";
	}
}
