/*
 * One agent's entry in a summary report: id, display name, protected volumes, protected space,
 * change rates, job counts, encryption key id and agent version.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts.CollectionDataContracts;

    [DataContract(Name = "agentReportItem", Namespace = ManagementNamespace.Namespace)]
    public class AgentReportItem
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "displayName")]
        public String DisplayName { get; set; }

        /// <summary>
        /// Needed for reverse compatibility with prior protected volumes rendering.
        /// </summary>
        [DataMember(Name = "protectedVolumes")]
        [Obsolete("This is for API compatibility. Use ProtectedVolumesList instead.")]
        public string ProtectedVolumes { get; set; }

        /// <summary>
        /// This list and the obsolete ProtectedVolumes string are both data members, and they are
        /// set independently. Nothing in this class derives one from the other, so producers must
        /// fill each one a reader may need.
        /// </summary>
        [DataMember(Name = "protectedVolumesList")]
        public StringCollection ProtectedVolumesList { get; set; }

        [DataMember(Name = "totalProtectedSpaceInDatePeriod")]
        public UInt64 TotalProtectedSpaceInDatePeriod { get; set; }

        [DataMember(Name = "totalProtectedSpace")]
        public UInt64 TotalProtectedSpace { get; set; }

        /// <summary>
        /// The mean and median change rates are whole numbers, so any fractional part must be
        /// dropped by whoever computes them.
        /// </summary>
        [DataMember(Name = "meanChangeRate")]
        public ulong MeanChangeRate { get; set; }

        [DataMember(Name = "medianChangeRate")]
        public ulong MedianChangeRate { get; set; }

        /// <summary>
        /// This agent's succeeded, failed and canceled job counts.
        /// </summary>
        [DataMember(Name = "jobsStatistic")]
        public JobStatistic JobsStatistic { get; set; }

        [DataMember(Name = "encryptionKeyId")]
        public string EncryptionKeyId { get; set; }

        [DataMember(Name = "agentVersion")]
        public Version AgentVersion { get; set; }
    }
}
