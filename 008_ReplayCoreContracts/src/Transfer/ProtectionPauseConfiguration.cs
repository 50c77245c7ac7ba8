namespace Replay.Core.Contracts.Transfer
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains the mutual protection values (pauseType and pauseInterval)
    /// </summary>
    [Serializable]
    [DataContract(Name = "protectionPauseConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ProtectionPauseConfiguration
    {
        /// <summary>
        /// Gets or sets the pause type
        /// </summary>
        [DataMember(Name = "pauseType")]
        public ProtectionPauseType PauseType { get; set; }

        /// <summary>
        /// Gets or sets PausedTimestamp
        /// 
        /// The time stamp of the action.
        /// </summary>
        [DataMember(Name = "pausedTimestamp")]
        public DateTime PausedTimestamp { get; set; }

        /// <summary>
        /// Gets or sets a value indicating how long should agents remain paused
        /// </summary>
        [DataMember(Name = "pauseInterval")]
        public TimeSpan PauseInterval { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this job has been set to pause
        /// until an upgrade takes place.
        /// </summary>
        [DataMember(Name = "pausedUntilUpgrade")]
        public bool PausedUntilUpgrade { get; set; }
    }
}
