/*
 * A settable implementation of the volume builder parameters interface. It is a plain bag of
 * values with no logic or validation.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using Replay.Core.Contracts.Repositories;

    public class VolumeImageBuilderParameters : IVolumeBuilderParameters
    {
        #region IVolumeBuilderParameters Members

        /// <summary>
        /// Holds a reference to the repository object, not a copy of it.
        /// </summary>
        public IRepository Repository { get; set; }

        public string EncryptionKeyId { get; set; }

        public System.Guid AgentId { get; set; }

        public string AgentDisplayName { get; set; }

        public VolumeImageHeader Header { get; set; }

        /// <summary>
        /// The dedupe and compression flags are independent of each other, and both are false
        /// unless set.
        /// </summary>
        public bool EnableDedupe { get; set; }

        public bool EnableCompression { get; set; }

        public ulong TotalCapacity { get; set; }

        public ulong ImageSize { get; set; }

        public bool UsePreviousBuilder { get; set; }

        public bool IsSynthetic { get; set; }

        #endregion
    }
}
