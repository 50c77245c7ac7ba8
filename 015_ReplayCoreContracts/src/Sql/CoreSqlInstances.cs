using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Sql
{
    /// <summary>
    /// Describes Core's SQL instances configuration.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = ServiceContractConstants.Core.ManagementNamespace, Name = "coreSqlInstances")]
    public class CoreSqlInstances
    {
        /// <summary>
        /// Creates a new instance of <see cref="CoreSqlInstances"/>.
        /// </summary>
        public CoreSqlInstances()
        {
            // Every version list starts empty, and the setters are private, so the lists can't be
            // replaced from outside.
            MSSql2005Instances = new SqlInstancesNamesCollection();
            MSSql2008Instances = new SqlInstancesNamesCollection();
            MSSql2008R2Instances = new SqlInstancesNamesCollection();
            MSSql2012Instances = new SqlInstancesNamesCollection();
            MSSql2014Instances = new SqlInstancesNamesCollection();
            MSSql2016Instances = new SqlInstancesNamesCollection();
            MSSql2017Instances = new SqlInstancesNamesCollection();
            MSSql2019Instances = new SqlInstancesNamesCollection();
        }

        /// <summary>
        /// Available SQL Server 2005 instances.
        /// </summary>
        [DataMember(Name = "msSql2005Instances")]
        public SqlInstancesNamesCollection MSSql2005Instances { get; private set; }

        /// <summary>
        /// Available SQL Server 2008 instances.
        /// </summary>
        [DataMember(Name = "msSql2008Instances")]
        public SqlInstancesNamesCollection MSSql2008Instances { get; private set; }

        /// <summary>
        /// Avaialble SQL Server 2008R2 instances.
        /// </summary>
        [DataMember(Name = "msSql2008R2Instances")]
        public SqlInstancesNamesCollection MSSql2008R2Instances { get; private set; }

        /// <summary>
        /// Avaialble SQL Server 2012 instances.
        /// </summary>
        [DataMember(Name = "msSql2012Instances")]
        public SqlInstancesNamesCollection MSSql2012Instances { get; private set; }

        /// <summary>
        /// Avaialble SQL Server 2014 instances.
        /// </summary>
        [DataMember(Name = "msSql2014Instances")]
        public SqlInstancesNamesCollection MSSql2014Instances { get; private set; }

        /// <summary>
        /// Avaialble SQL Server 2016 instances.
        /// </summary>
        [DataMember(Name = "msSql2016Instances")]
        public SqlInstancesNamesCollection MSSql2016Instances { get; private set; }

        /// <summary>
        /// Avaialble SQL Server 2017 instances.
        /// </summary>
        [DataMember(Name = "msSql2017Instances")]
        public SqlInstancesNamesCollection MSSql2017Instances { get; private set; }

        /// <summary>
        /// Avaialble SQL Server 2019 instances.
        /// </summary>
        [DataMember(Name = "msSql2019Instances")]
        public SqlInstancesNamesCollection MSSql2019Instances { get; private set; }
    }

    /// <summary>
    /// Describes the main settings for Core's SQL operation.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = ServiceContractConstants.Core.ManagementNamespace, Name = "coreSqlSettings")]
    public class CoreSqlSettings
    {
        /// <summary>
        /// Creates a new instance of <see cref="CoreSqlSettings"/>.
        /// </summary>
        public CoreSqlSettings() { AttachabilitySettings = new AttachabilitySettings(); }

        /// <summary>
        /// Represens attachability settings. Mainly a configuration needed to connect to SQL instance.
        /// </summary>
        [DataMember(Name = "attachabilitySettings")]
        public AttachabilitySettings AttachabilitySettings { get; set; }
    }

    /// <summary>
    /// Represents object with parameters needed to check attachability of SQL database.
    /// </summary>
    [DataContract(Namespace = ServiceContractConstants.Core.ManagementNamespace, Name = "databaseAttachabilityJobRequest")]
    public class DatabaseAttachabilityJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Name of database whose attachability status is requested.
        /// </summary>
        [DataMember(Name = "databaseName")]
        public string DatabaseName { get; set; }

        /// <summary>
        /// Instance where database is present.
        /// </summary>
        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        /// <summary>
        /// Name of the recovery point where attachability should be checked.
        /// </summary>
        [DataMember(Name = "recoveryPointName")]
        public string RecoveryPointName { get; set; }
    }

    /// <summary>
    /// Describes settings for nightly database attachability 
    /// </summary>
    [DataContract(Namespace = ServiceContractConstants.Core.ManagementNamespace, Name = "nightlyAttachabilityJobRequest")]
    public class NightlyAttachabilityJobRequest : BackgroundJobRequest
    {
        /// <summary>
        /// Represents the number of Simulataneous Jobs to process nightly attachability requests.
        /// </summary>
        [DataMember(Name = "simultaneousJobsCount")]
        public int SimultaneousJobsCount { get; set; }
    }

    /// <summary>
    /// Represents object with parameters needed to check attachability of a database from a recovery point.
    /// </summary>
    [DataContract(Namespace = ServiceContractConstants.Core.ManagementNamespace, Name = "recoveryPointAttachabilityJobRequest")]
    public class RecoveryPointAttachabilityJobRequest : BackgroundJobRequest
    {
        /// <summary>
        /// Recovery point name.
        /// </summary>
        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }

        /// <summary>
        /// <see cref="AttachabilitySettings" />
        /// </summary>
        [DataMember(Name = "attachabilitySettings")]
        public AttachabilitySettings AttachabilitySettings { get; set; }

        /// <summary>
        /// Is this Attachability check to be held on the Agent side.
        /// </summary>
        [DataMember(Name = "IsAgentSideAttachability")]
        public bool IsAgentSideAttachability { get; set; }
    }

    /// <summary>
    /// Describes general configurations related to SQL independent of vendor.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = ServiceContractConstants.Core.ManagementNamespace, Name = "sqlConfiguration")]
    public class SqlConfiguration
    {
        /// <summary>
        /// Creates a new instance of <see cref="SqlConfiguration"/>.
        /// </summary>
        public SqlConfiguration() { CoreSqlSettings = new CoreSqlSettings(); }

        /// <summary>
        /// Core's SQL settings.
        /// </summary>
        [DataMember(Name = "coreSqlSettings")]
        public CoreSqlSettings CoreSqlSettings { get; set; }
    }

    /// <summary>
    /// Collection of SQL instances names.
    /// </summary>
    [Serializable]
    [CollectionDataContract
       (
           Name = "sqlInstancesNamesCollection",
           ItemName = "sqlInstanceName",
           Namespace = ServiceContractConstants.Core.ManagementNamespace
       )]
    public class SqlInstancesNamesCollection : Collection<string>
    {
    }
}
