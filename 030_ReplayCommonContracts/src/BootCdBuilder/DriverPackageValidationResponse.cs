using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents driver package validation response.
    /// </summary>
    [DataContract(
        Name = "driverPackageValidationResponse",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DriverPackageValidationResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverPackageValidationResponse"/> class.
        /// </summary>
        public DriverPackageValidationResponse()
        {
            // Both collections start empty so a response with no packages can be filled in by
            // appending alone. A deserialized response skips this constructor, so either property
            // can still arrive null.
            DriverPackageValidationResults = new DriverPackageValidationResultCollection();
            // Descriptions gathered from every validated package go here, apart from the
            // per-package results above.
            ValidatedDriverDescriptions = new DriverDescriptionCollection();
        }

        /// <summary>
        /// Gets or sets driver package validation results.
        /// </summary>
        [DataMember(
            Name = "driverPackageValidationResults")]
        public DriverPackageValidationResultCollection DriverPackageValidationResults { get; set; }

        /// <summary>
        /// Gets or sets the validated driver descriptions.
        /// </summary>
        [DataMember(
            Name = "validatedDriverDescriptions")]
        public DriverDescriptionCollection ValidatedDriverDescriptions { get; set; }
    }
}
