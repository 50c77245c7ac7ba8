using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Exchange
{
    /// <summary>
    /// Kept only so existing stored records with this contract still deserialize. Do not change the
    /// contract or member names, or those records no longer bind.
    /// </summary>
    [DataContract(Name = "mountCheckEventDetails", Namespace = Namespaces.DataContracts)]
    [Obsolete("This is for backward compatibility with existing database records. Use MountabilityCheckJobEventDetailsInfo instead")]
    public class MountCheckEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Only the recovery point name is set here; MailStoreName and DatabaseFile stay null
        /// unless assigned.
        /// </summary>
        public MountCheckEventDetailsInfo(string recoveryPointName)
        {
            RecoveryPointName = recoveryPointName;
        }

        /// <summary>
        /// Gets or sets the name of the recovery point.
        /// </summary>
        /// <value>The name of the recovery point.</value>
        [DataMember(Name = "recoveryPointName")]
        public string RecoveryPointName { get; set; }

        /// <summary>
        /// Gets or sets the name of the Microsoft Exchange mail store.
        /// </summary>
        /// <value>The name of the mail store.</value>
        [DataMember(Name = "mailStoreName")]
        public string MailStoreName { get; set; }

        /// <summary>
        /// Gets or sets the name of the Microsoft Exchange database file (.edb).
        /// </summary>
        /// <value>The Microsoft Exchange database file.</value>
        [DataMember(Name = "edbFile")]
        public string DatabaseFile { get; set; }
    }

    /// <summary>
    /// Replacement for MountCheckEventDetailsInfo. It reuses the same member names,
    /// "recoveryPointName", "mailStoreName" and "edbFile", but adds the background-job fields from
    /// its base class.
    /// </summary>
    [DataContract(Name = "mountabilityCheckJobEventDetailsInfo", Namespace = Namespaces.DataContracts)]
    public class MountabilityCheckJobEventDetailsInfo : BackgroundJobEventDetailsInfo
    {
        /// <summary>
        /// Delegates with a null job summary, so both constructors share one path.
        /// </summary>
        public MountabilityCheckJobEventDetailsInfo(string recoveryPointName) : this(recoveryPointName, null)
        {
        }

        /// <summary>
        /// The job type is always MountabilityCheckJob, and its localized text is passed to the base
        /// class at construction time.
        /// </summary>
        public MountabilityCheckJobEventDetailsInfo(string recoveryPointName, string jobSummary)
            : base(BackgroundJobType.MountabilityCheckJob.ToLocalizedString(), jobSummary)
        {
            RecoveryPointName = recoveryPointName;
        }

        /// <summary>
        /// Gets or sets the name of the recovery point.
        /// </summary>
        /// <value>The name of the recovery point.</value>
        [DataMember(Name = "recoveryPointName")]
        public string RecoveryPointName { get; set; }

        /// <summary>
        /// Gets or sets the name of the Microsoft Exchange mail store.
        /// </summary>
        /// <value>The name of the mail store.</value>
        [DataMember(Name = "mailStoreName")]
        public string MailStoreName { get; set; }

        /// <summary>
        /// Gets or sets the name of the Microsoft Exchange database file (.edb).
        /// </summary>
        /// <value>The Microsoft Exchange database file.</value>
        [DataMember(Name = "edbFile")]
        public string DatabaseFile { get; set; }
    }
}
