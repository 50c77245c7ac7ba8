namespace Replay.Core.Contracts.Licensing
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts;

    /// <summary>
    /// A class that represents licensing data.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = Namespaces.Current, Name = "licenseNumberInfo")]
    public class LicenseNumberInfo
    {
        /// <summary>
        /// Gets or sets license number.
        /// </summary>
        [DataMember]
        public string LicenseNumber { get; set; }

        /// <summary>
        /// Gets or sets service tag.
        /// </summary>
        [DataMember]
        public string ServiceTag { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it's an extended license or not.
        /// </summary>
        [DataMember]
        public bool IsExtension { get; set; }

        /// <summary>
        /// Gets or sets product type.
        /// </summary>
        [DataMember]
        public string ProductType { get; set; }

        /// <summary>
        /// ServiceTag is not set by this conversion and stays null. IsAPOS maps to IsExtension. A
        /// null argument throws.
        /// </summary>
        public static LicenseNumberInfo FromPortalContract(LicenseNumberData licenseNumberData)
        {
            return new LicenseNumberInfo
            {
                LicenseNumber = licenseNumberData.LicenseNumber,
                IsExtension = licenseNumberData.IsAPOS,
                ProductType = licenseNumberData.ProductType.ToString()
            };
        }
    }
}
