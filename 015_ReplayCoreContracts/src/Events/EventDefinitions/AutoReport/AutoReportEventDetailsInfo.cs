/*
 * Builds auto-report event payloads by copying identifying fields from an AutoReportConfiguration,
 * and can add error details built from an exception; a second payload type holds only a
 * configuration id and name for report generation events.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.AutoReporting;
using Replay.Core.Contracts.Reporting;

namespace Replay.Core.Contracts.Events.EventDefinitions.AutoReport
{
	/// <summary> 
	/// Detailed information for auto report related events
	/// </summary>
	[DataContract(Name = "autoReportEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class AutoReportEventDetailsInfo : EventDetailsInfo
	{
		/// <summary>
		/// Copies Id, ConfigurationName and ReportKind from the configuration, so a null
		/// configuration throws NullReferenceException here.
		/// </summary>
		public AutoReportEventDetailsInfo(AutoReportConfiguration configuration)
		{
			this.ConfigurationId = configuration.Id;
			this.ConfigurationName = configuration.ConfigurationName;
			this.ReportKind = configuration.ReportKind;
		}

		/// <summary>
		/// Chaining runs the configuration constructor first, so the three copied fields are set
		/// before ErrorDetails is built from the exception.
		/// </summary>
		public AutoReportEventDetailsInfo(AutoReportConfiguration configuration, Exception exception) : this(configuration)
		{
			this.ErrorDetails = new WCFClientBase.ServerError(exception);
		}

		public Guid ConfigurationId { get; set; }
		public string ConfigurationName { get; set; }
		public ReportKind ReportKind { get; set; }
	}
	/// <summary> 
	/// Detailed information for report generation event details
	/// </summary>
	[DataContract(Name = "reportGenerationEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class ReportGenerationEventDetailsInfo : EventDetailsInfo
	{
		public Guid ConfigurationId { get; set; }
		public string ConfigurationName { get; set; }
	}
}
