using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// PhoneHomeKey is the only member sent back in this result.
    /// </summary>
    [DataContract]
    public class AddLicenseNumbersResult
    {
        /// <summary>
        /// Gets or sets a key that corresponds the license number data passed to AddLicenseNumbers method.
        /// </summary>
        [DataMember]
        public string PhoneHomeKey { get; set; }
    }

    /// <summary>
    /// Represents a data used to sync license numbers and corresponding product service tags.
    /// </summary>
    [DataContract]
    public class LicenseNumberData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseNumberData"/> class.
        /// </summary>
        public LicenseNumberData()
        {
            // Needs to avoid null in SQL.
            ServiceTag = string.Empty;
        }

        /// <summary>
        /// Gets or sets a license number value.
        /// </summary>
        [DataMember]
        public string LicenseNumber { get; set; }

        /// <summary>
        /// Gets or sets a service tag as a key for license number.
        /// </summary>
        [DataMember]
        public string ServiceTag { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the product is an APOS.
        /// </summary>
        [DataMember]
        public bool IsAPOS { get; set; }

        /// <summary>
        /// Gets or sets the type of product.
        /// </summary>
        [DataMember]
        public ProductType ProductType { get; set; }
    }

    /// <summary>
    /// Represents a data used to sync license numbers and corresponding product service tags.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "The name is ok")]
    [CollectionDataContract(Namespace = @"http://service-host.example/licenseNumbersData", Name = "licenseNumbersData", ItemName = "licenseNumber")]
    public class LicenseNumbersData : Collection<string>
    {
    }
}
