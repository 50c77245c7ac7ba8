namespace Cloud.Common.Contracts.PhoneHome.RequestData.LicenseNumber
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Data contract of license numbers request message.
    /// </summary>
    [CollectionDataContract(Namespace = "http://phonehome.example/licenseNumbersData", Name = "licenseNumbersData", ItemName = "licenseNumber")]
    public class LicenseNumbersData : Collection<string>
    {
    }
}
