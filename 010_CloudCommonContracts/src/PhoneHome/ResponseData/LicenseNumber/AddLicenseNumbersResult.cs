namespace Cloud.Common.Contracts.PhoneHome.ResponseData.LicenseNumber
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Data contract of add license numbers response.
    /// </summary>
    [DataContract]
    public class AddLicenseNumbersResult
    {
        /// <summary>
        /// Gets or sets phone home key.
        /// </summary>
        [DataMember]
        public string PhoneHomeKey { get; set; }
    }
}
