using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents a driver package validation result.
    /// </summary>
    [DataContract(
        Name = "driverPackageValidationResult",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DriverPackageValidationResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverPackageValidationResult"/> class.
        /// </summary>
        public DriverPackageValidationResult()
        {
            // Starts empty so INF-level errors can be added to a package result as they are found.
            // After deserialization this is null if the element was absent.
            DriverDescriptionValidationResults = new DriverDescriptionValidationResultCollection();
        }
        
        /// <summary>
        /// Gets or sets the type of validation error.
        /// </summary>
        [DataMember(
            Name = "errorType")]
        public DriverPackageValidationErrorType ErrorType { get; set; }

        /// <summary>
        /// Gets or sets the block of text describing the reason of validation error.
        /// </summary>
        [DataMember(
            Name = "errorDescription")]
        public string ErrorDescription { get; set; }

        /// <summary>
        /// Gets or sets driver package path.
        /// </summary>
        [DataMember(
            Name = "driverPackagePath")]
        public string DriverPackagePath { get; set; }

        /// <summary>
        /// Gets or sets the validation errors collection.
        /// </summary>
        [DataMember(
            Name = "driverDescriptionValidationResults")]
        public DriverDescriptionValidationResultCollection DriverDescriptionValidationResults { get; set; }
    }
}
