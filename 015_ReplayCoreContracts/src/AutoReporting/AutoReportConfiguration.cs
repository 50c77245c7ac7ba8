/*
 * Describes one scheduled automatic report by extending the scheduling settings with a name, an
 * output format, report settings and where the result goes: a file destination, an email
 * destination or both. It also adds a collection type that carries several configurations in one
 * message.
 */
namespace Replay.Core.Contracts.AutoReporting
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.AutoReporting.Destinations;
    using Replay.Core.Contracts.Reporting;
    using Replay.Core.Contracts.Scheduling;
    using Replay.Reporting.Contracts;

    [Serializable]
    [DataContract(Name = "autoReportConfiguration",
        Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class AutoReportConfiguration : SchedulingConfiguration
    {
        [DataMember(Name = "configurationName")]
        public string ConfigurationName { get; set; }

        [DataMember(Name = "reportFormat")]
        public ReportFormat ReportFormat { get; set; }

        /// <summary>
        /// Not a data member: it is read from ReportSettings on every call, so it throws
        /// NullReferenceException while ReportSettings is null, and subclasses may override it.
        /// </summary>
        public virtual ReportKind ReportKind { get { return ReportSettings.ReportKind; } }

        [DataMember(Name = "reportSettings")]
        public ReportSettings ReportSettings { get; set; }

        [DataMember(Name = "fileDestination")]
        public FileDestination FileDestination { get; set; }

        [DataMember(Name = "emailDestination")]
        public EmailDestination EmailDestination { get; set; }
    }

    [Serializable]
    [CollectionDataContract(Name = "autoReportConfigurationCollection", 
        ItemName = "autoReportConfiguration",
        Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class AutoReportConfigurationCollection : Collection<AutoReportConfiguration>
    {
        public AutoReportConfigurationCollection(){}
        /// <summary>
        /// Collection&lt;T&gt; wraps the given list instead of copying it, so later changes to that
        /// list show through.
        /// </summary>
        public AutoReportConfigurationCollection(System.Collections.Generic.IList<AutoReportConfiguration> list)
            : base(list) {}
    }
}
