using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
    /// <summary>
    /// Contains settings that are used during migration process together with experimental NightlyJobsSettings.
    /// </summary>
    [Serializable]
    [DataContract(Name = "migrationConfigurationPhantom", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class MigrationConfiguration : NightlySettings
    {
        #region Constructors

        /// <summary>
        /// These defaults apply only when the object is built through this constructor.
        /// DataContract deserialization skips constructors, so missing members stay at zero or
        /// false.
        /// </summary>
        public MigrationConfiguration()
        {
            // Capped at 4 even on machines with more cores. On a dual-core host this is 2.
            MaxParallelMigrations =(uint) Math.Min(Environment.ProcessorCount, 4);
            MaxExecutionTime = TimeSpan.FromHours(6);
            RetryCount = 3;
            RetryInterval = TimeSpan.FromMinutes(5);
            PerformMigratedDataCheck = true;
            // A limit of 25 means an incremental image up to a quarter of the base size may stand
            // in for a missing base image. A value of 0 allows any incremental.
            MaxIncrementalSizeOfBasePercents = 25;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the maximum execution time. All migrations exceeding this time will be terminated.
        /// </summary>
        /// <value>
        /// The maximum execution time.
        /// </value>
        [DataMember(Name = "maxExecutionTime")]
        public TimeSpan MaxExecutionTime { get; set; }

        /// <summary>
        /// Gets or sets the maximum parallel migrations which can be performed simultaneous to the same O3E Server.
        /// </summary>
        /// <value>
        /// The maximum parallel migrations.
        /// </value>
        [DataMember(Name = "maxParallelMigrations")]
        public uint MaxParallelMigrations { get; set; }

        /// <summary>
        /// Gets or sets the retry count of the migrations which are failed but due to connection fault can be retried.
        /// </summary>
        /// <value>
        /// The retry count.
        /// </value>
        [DataMember(Name = "retryCount")]
        public int RetryCount { get; set; }

        /// <summary>
        /// Gets or sets the retry interval. Time interval between migration retries.
        /// </summary>
        /// <value>
        /// The retry interval.
        /// </value>
        [DataMember(Name = "retryInterval")]
        public TimeSpan RetryInterval { get; set; }

        /// <summary>
        /// Indicator of performing migrated data check before O3E restoration.
        /// </summary>
        [DataMember(Name = "performMigratedDataCheck")]
        public bool PerformMigratedDataCheck { get; set; }

        /// <summary>
        /// Gets or sets the value of persentage of the incremental VI which can be used to replace base VI if no other is found, 0 to use any incremental
        /// </summary>
        [DataMember(Name = "maxIncrementalSizeOfBasePercents")]
        public int MaxIncrementalSizeOfBasePercents { get; set; }


        #endregion

    }
}
