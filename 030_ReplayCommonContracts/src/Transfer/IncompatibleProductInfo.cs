namespace Replay.Common.Contracts.Transfer
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Describes a product which is incompatible with the agent, together with its drivers.
    /// </summary>
    [DataContract(Name = "incompatibleProductInfo", Namespace = ContractNamespace.V_2010_05)]
    public class IncompatibleProductInfo
    {
        /// <summary>
        /// Gets or sets the product name.
        /// </summary>
        [DataMember(Name = "productName", Order = 0)]
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the drivers installed by the product.
        /// </summary>
        [DataMember(Name = "productDrivers", Order = 1)]
        public IncompatibleDriverCollection ProductDrivers { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a warning message is shown.
        /// </summary>
        [DataMember(Name = "showWarningMessage", Order = 2)]
        public bool ShowWarningMessage { get; set; }
    }
}
