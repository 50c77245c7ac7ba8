/*
 * Nightly settings for recovery point checks: how many parallel streams the mount, read and
 * check-disk checks may each use, and a timeout for the check-disk host.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.NightlyJobs;

    [Serializable]
    [DataContract(Name = "recoveryPointsCheckSettings", Namespace = ReplayDataContractNamespace.Value)]
    public class RecoveryPointsCheckSettings : NightlySettings
    {
        #region Constructors

        public RecoveryPointsCheckSettings()
        {
            MaxParallelStreamsForMountCheck = 1;
            // The read check defaults to one stream per logical processor on the machine that
            // builds the object, for example 8 on an eight-core host. Mount and check-disk default
            // to one stream each.
            MaxParallelStreamsForReadCheck = Environment.ProcessorCount;
            MaxParallelStreamsForCheckDiskCheck = 1;
            // These defaults apply only through this constructor. A deserialized object takes its
            // values from the payload, because DataContractSerializer skips constructors.
            CheckDiskCheckHostTimeout = TimeSpan.FromHours(1);
        }

        #endregion

        #region Properties

        [DataMember(Name = "maxParallelStreamsForMountCheck")]
        public int MaxParallelStreamsForMountCheck { get; set; }

        [DataMember(Name = "maxParallelStreamsForReadCheck")]
        public int MaxParallelStreamsForReadCheck { get; set; }

        [DataMember(Name = "maxParallelStreamsForCheckDiskCheck")]
        public int MaxParallelStreamsForCheckDiskCheck { get; set; }

        /// <summary>
        /// The wire name ends in Minutes, but the member is a TimeSpan, so it is serialized as a
        /// TimeSpan value, not as a number of minutes.
        /// </summary>
        [DataMember(Name = "checkDiskCheckHostTimeoutMinutes")]
        public TimeSpan CheckDiskCheckHostTimeout { get; set; }

        #endregion
    }
}
