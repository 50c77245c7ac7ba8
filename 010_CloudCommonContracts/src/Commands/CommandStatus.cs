using System.Runtime.Serialization;

using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.Commands
{
    /// <summary>
    /// Command execution status.
    /// </summary>
    [DataContract(Namespace = Constants.Namespace)]
    public enum CommandStatus
    {
        /// <summary>
        /// Command is created and accepted by system.
        /// </summary>
        [EnumMember]
        Pending,

        /// <summary>
        /// Command execution is started.
        /// </summary>
        [EnumMember]
        InProgress,

        /// <summary>
        /// Command execution is finished successfully.
        /// </summary>
        [EnumMember]
        Completed,

        /// <summary>
        /// Command is cancelled.
        /// </summary>
        [EnumMember]
        Cancelled,

        /// <summary>
        /// An error has occurred and command execution has failed.
        /// </summary>
        [EnumMember]
        Failed,

        /// <summary>
        /// Maximum waiting time has been passed and command execution has been terminated by timeout.
        /// </summary>
        [EnumMember]
        TimedOut,
    }
}
