using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.BootCdBuilder.Jobs
{
    /// <summary>
    /// Represents a request to add packages to the Windows PE image. 
    /// </summary>
    [DataContract(Name = "addPackagesJobRequest")]
    public class AddPackagesJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets collection of packages paths.
        /// </summary>
        [DataMember(Name = "packagesPaths")]
        public IEnumerable<string> PackagesPaths { get; set; }

        /// <summary>
        /// Gets or sets full path to DISM tool used to add packages.
        /// </summary>
        [DataMember(Name = "dismToolPath")]
        public string DismToolPath { get; set; }

        /// <summary>
        /// Gets or sets full path to WIM image to which need to add packages.
        /// </summary>
        [DataMember(Name = "imagePath")]
        public string ImagePath { get; set; }

        /// <summary>
        /// Gets or sets summary of the request.
        /// </summary>
        [DataMember(Name = "summary")]
        public string Summary { get; set; }
    }
}
