namespace Replay.Common.Contracts.Metadata.EC2
{
    /// <summary>
    /// Represents an entry point of the functionality related to getting EC2 metadata
    /// </summary>
    public interface IEc2MetadataService
    {
        /// <summary>
        /// Gets the ec2 metadata
        /// </summary>
        /// <returns>Ec2 metadata</returns>
        Ec2Metadata GetEc2Metadata();
    }
}
