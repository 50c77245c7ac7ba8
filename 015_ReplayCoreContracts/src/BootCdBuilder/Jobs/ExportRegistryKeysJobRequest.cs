using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.BootCdBuilder.Jobs
{
    /// <summary>
    /// Represents a request to export registry keys from select hive to another.
    /// </summary>
    [DataContract(Name = "exportRegistryKeysJobRequest")]
    public class ExportRegistryKeysJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// The parameterless constructor is for callers that fill in the properties themselves.
        /// </summary>
        public ExportRegistryKeysJobRequest()
        {
        }

        /// <summary>
        /// The constructor arguments follow the property order: tool, mapped registry path, data
        /// file, export target, then summary. Several of these are strings, so swapping two
        /// arguments still compiles but assigns them to the wrong properties.
        /// </summary>
        public ExportRegistryKeysJobRequest(IParentBackgroundJob parentBackgroundJob, 
            string regToolPath, string mapRegistryPath, string registryDataFile, 
            string registryFileToExport, string summary)
        {
            ParentBackgroundJob = parentBackgroundJob;
            RegToolPath = regToolPath;
            MapRegistryPath = mapRegistryPath;
            RegistryDataFile = registryDataFile;
            RegistryFileToExport = registryFileToExport;
            Summary = summary;
        }

        /// <summary>
        /// Gets or sets the full path to REG tool.
        /// </summary>
        [DataMember(Name = "regToolPath")]
        public string RegToolPath { get; set; }

        /// <summary>
        /// Gets or sets the full path to registry to map.
        /// </summary>
        [DataMember(Name = "mapRegistryPath")]
        public string MapRegistryPath { get; set; }

        /// <summary>
        /// Gets or sets the full path to registry data file.
        /// </summary>
        [DataMember(Name = "registryDataFile")]
        public string RegistryDataFile { get; set; }

        /// <summary>
        /// Gets or sets the full path of registry file to export.
        /// </summary>
        [DataMember(Name = "registryFileToExport")]
        public string RegistryFileToExport { get; set; }

        /// <summary>
        /// Gets or sets summary.
        /// </summary>
        [DataMember(Name = "summary")]
        public string Summary { get; set; }
    }
}
