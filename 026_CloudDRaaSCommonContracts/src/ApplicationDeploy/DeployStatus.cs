using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.ApplicationDeploy
{
    /// <summary>
    /// DeployStatus is the enum for different types of status of deploying 
    /// </summary>
    public enum DeployStatus
    {
        [EnumMember]
        Pending,
        [EnumMember]
        InProgress,
        [EnumMember]
        Completed,
        [EnumMember]
        Cancelled,
        [EnumMember]
        Failed,
        [EnumMember]
        TimedOut,
        [EnumMember]
        Unknown,
        [EnumMember]
        Suspended
    }
}
