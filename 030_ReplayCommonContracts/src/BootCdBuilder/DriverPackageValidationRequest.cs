using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder
{
    /// <summary>
    /// Represents driver package validation request.
    /// </summary>
    [DataContract(
        Name = "driverPackageValidationRequest",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DriverPackageValidationRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverPackageValidationRequest"/> class.
        /// </summary>
        public DriverPackageValidationRequest()
        {
            // The serializer does not run constructors, so a message without this element leaves
            // DriverPackages null on the receiving side; this default only covers instances built
            // in code.
            DriverPackages = new DriverPackageCollection();
        }

        /// <summary>
        /// Gets or sets paths to driver packages.
        /// </summary>
        [DataMember(
            Name = "driverPackages")]
        public DriverPackageCollection DriverPackages { get; set; }
    }
}
