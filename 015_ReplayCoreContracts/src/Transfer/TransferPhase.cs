using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// Represents all transfer phases in the order of execution.
    /// </summary>
    public static class TransferPhase
    {
        /// <summary>
        /// Represents the initializing phase
        /// </summary>
        public static string Initializing
        {
            // Each phase getter returns localized text, so the value depends on the current
            // resource culture. Compare phases through these properties rather than against fixed
            // strings.
            get { return CoreContractsLocalization.Initializing; }
        }

        /// <summary>
        /// Represents the checking repository phase
        /// </summary>
        public static string CheckingRepository
        {
            get { return CoreContractsLocalization.CheckingRepository; }
        }

        /// <summary>
        /// Represents the querying services phase
        /// </summary>
        public static string QueryingVssWriters
        {
            get { return CoreContractsLocalization.QueryingVssWriters; }
        }

        /// <summary>
        /// Represents the machine meta-data information that phase
        /// </summary>
        public static string GettingMachineMetadata
        {
            get { return CoreContractsLocalization.GettingMachineMetadata; }
        }

        /// <summary>
        /// Represents the preparing snapshot phase
        /// </summary>
        public static string PreparingSnapshot
        {
            get { return CoreContractsLocalization.PreparingSnapshot; }
        }

        /// <summary>
        /// Represents the determining data to transfer phase
        /// </summary>
        public static string DeterminingDataToSend
        {
            get { return CoreContractsLocalization.DeterminingDataToSend; }
        }

        /// <summary>
        /// Represents the creating volume snapshots files phase
        /// </summary>
        public static string CreatingVolumeSnapshotFile
        {
            get { return CoreContractsLocalization.CreatingVolumeSnapshotFile; }
        }

        /// <summary>
        /// Represents the transferring phase
        /// </summary>
        public static string Transferring
        {
            get { return CoreContractsLocalization.Transferring; }
        }

        /// <summary>
        /// Represents the negotiating blocks consistency phase
        /// </summary>
        public static string NegotiatingTransferredBlocksConsistency
        {
            get { return CoreContractsLocalization.NegotiatingTransferredBlocksConsistency; }
        }

        /// <summary>
        /// Represents the committing data to storage phase
        /// </summary>
        public static string CommittingDataToStorage
        {
            get { return CoreContractsLocalization.CommittingDataToStorage; }
        }

        /// <summary>
        /// Represents the cleaning up volume snapshots phase
        /// </summary>
        public static string CleaningUpSnapshot
        {
            get { return CoreContractsLocalization.CleaningUpSnapshot; }
        }

        /// <summary>
        /// None is null, not a localized string, so callers must handle a null phase label.
        /// </summary>
        public static string None
        {
            get { return null; }
        }
    }
}
