/*
 * Holds a replication schedule and a switch that enables it. The Display attributes key each label
 * into CoreContractsLocalization. [Serializable] lets the type go through binary serialization as
 * well as data contracts.
 */
using Replay.Core.Contracts.Resources;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    [DataContract(Name = "replicationPolicy", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ReplicationPolicy
    {
        #region Attributes

        [Display(Name = "Schedule", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "schedule")]
        public ReplicationSchedule Schedule { get; set; }

        [Display(Name = "IsSchedulerEnabled", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "isSchedulerEnabled")]
        public bool IsSchedulerEnabled { get; set; }

        #endregion

        #region Constructors

        public ReplicationPolicy()
        {
            // A new policy has scheduling off but already has a default schedule, so Schedule is
            // non-null for any code that builds the object.
            IsSchedulerEnabled = false;
            Schedule = new ReplicationSchedule();
        }

        #endregion
    }
}
