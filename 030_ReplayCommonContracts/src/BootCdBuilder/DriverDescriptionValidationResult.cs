using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder
{
    /// <summary>
    /// Contains information about the INF validation error. 
    /// </summary>
    [DataContract(
        Name = "driverDescriptionValidationResult",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DriverDescriptionValidationResult
    {
        /// <summary>
        /// Gets or sets the path to the INF file that has non-empty validation error.
        /// </summary>
        [DataMember(
            Name = "infDriverDescriptionPath")]
        public string InfDriverDescriptionPath { get; set; }

        /// <summary>
        /// Gets or sets the type of validation error.
        /// </summary>
        [DataMember(
            Name = "errorType")]
        public DriverDescriptionValidationErrorType ErrorType { get; set; }

        /// <summary>
        /// Gets or sets the block of text describing the reason of validation error.
        /// </summary>
        [DataMember(
            Name = "errorDescription")]
        public string ErrorDescription { get; set; }
    }
}
