namespace Cloud.Common.Contracts.Common
{
    /// <summary>
    /// Marks a cloud service contract; its <see cref="CloudServiceContractAttribute"/> describes how it is hosted.
    /// </summary>
    public interface ICloudService
    {
    }
}
