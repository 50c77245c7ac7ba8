using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.BootCdBuilder.Jobs
{
    /// <summary>
    /// Represents a request to delete temporary files created during the bootable image building.
    /// </summary>
    [DataContract(Name = "deleteFilesJobRequest")]
    public class DeleteBootCdTemporaryFilesJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets name of the resulting BootCD image.
        /// </summary>
        [DataMember(Name = "relatedBootCd")]
        public string RelatedBootCd { get; set; }

        /// <summary>
        /// Gets or sets the path to clean up.
        /// </summary>
        [DataMember(Name = "pathToCleanUp")]
        public string PathToCleanUp { get; set; }

        /// <summary>
        /// Gets or sets the template of the temporary directory name.
        /// </summary>
        [DataMember(Name = "temporaryDirectoryNameTemplate")]
        public string TemporaryDirectoryNameTemplate { get; set; }

        /// <summary>
        /// Gets or sets summary.
        /// </summary>
        [DataMember(Name = "summary")]
        public string Summary { get; set; }
    }
}
