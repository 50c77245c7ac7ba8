namespace Replay.Core.Contracts.RecoveryPoints.ExportJobs
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// Background job request to export volume image tree.
    /// </summary>
    [DataContract(Name = "exportVolumeImagesTreeJobRequest", Namespace = ReplayDataContractNamespace.Value)]
    public class ExportVolumeImagesTreeJobRequest : BackgroundJobRequest
    {
        #region Properties

        /// <summary>
        /// Gets or sets the file path to export.
        /// </summary>
        [DataMember(Name = "filePath")]
        public string FilePath { get; set; }

        #endregion
    }
}
