using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    /// Names the user-defined custom metadata of a virtual disk to read or write.
    /// </summary>
    [DataContract(Name = "customMetadataDescriptor", Namespace = MasterProtocol.Namespace)]
    public class CustomMetadataDescriptor
    {
    }
}
