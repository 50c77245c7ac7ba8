using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.BootCdBuilder.Jobs
{
    /// <summary>
    /// Represents a request to copy files.
    /// </summary>
    [DataContract(Name = "copyFilesJobRequest")]
    public class CopyFilesJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// The parameterless constructor lets callers set the properties one by one.
        /// </summary>
        public CopyFilesJobRequest()
        {
        }

        /// <summary>
        /// This overload defaults IsSingleFile to false, so SourcePath is treated as a set of
        /// files, not a single file.
        /// </summary>
        public CopyFilesJobRequest(IParentBackgroundJob parentBackgroundJob, string sourcePath, string destinationPath, string summary)
            : this(parentBackgroundJob, sourcePath, destinationPath, false, summary)
        {
        }

        public CopyFilesJobRequest(IParentBackgroundJob parentBackgroundJob, string sourcePath, string destinationPath, bool isSingleFile, string summary)
        {
            // ParentBackgroundJob is set before the other fields. It comes from the base
            // ChildBackgroundJobRequest.
            ParentBackgroundJob = parentBackgroundJob;
            SourcePath = sourcePath;
            DestinationPath = destinationPath;
            IsSingleFile = isSingleFile;
            Summary = summary;
        }

        /// <summary>
        /// Gets or sets the source path.
        /// </summary>
        [DataMember(Name = "sourcePath")]
        public string SourcePath { get; set; }

        /// <summary>
        /// Gets or sets the destination path.
        /// </summary>
        [DataMember(Name = "destinationPath")]
        public string DestinationPath { get; set; }

        /// <summary>
        /// Gets or sets the value specifying whether a single file will be copied.
        /// </summary>
        [DataMember(Name = "isSingleFile")]
        public bool IsSingleFile { get; set; }

        /// <summary>
        /// Gets or sets summary.
        /// </summary>
        [DataMember(Name = "summary")]
        public string Summary { get; set; }
    }
}
