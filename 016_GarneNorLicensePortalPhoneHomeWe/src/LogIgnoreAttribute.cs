namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Provides a way for preventing property to be displayed in log files.
    /// </summary>
    [System.AttributeUsage(
        System.AttributeTargets.Property | System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue)]
    public sealed class LogIgnoreAttribute : System.Attribute
    {
    }
}
