using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.RecoveryPoints
{
    /// <summary>
    /// Origin of the recovery points that a request deals with.
    /// </summary>
    [DataContract]
    public enum RecoveryPointType
    {
        [EnumMember]
        None = 0,

        /// <summary>
        /// Recovery points that agents transferred to the cloud directly.
        /// </summary>
        [EnumMember]
        DirectToCloud = 1,

        /// <summary>
        /// Recovery points replicated from a core.
        /// </summary>
        [EnumMember]
        Replicated = 2,
    }
}
