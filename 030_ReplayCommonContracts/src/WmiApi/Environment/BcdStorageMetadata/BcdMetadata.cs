using System.Runtime.Serialization;

namespace Replay.Common.Contracts.WmiApi.Environment.BcdStorageMetadata
{
    /// <summary>
    /// The boot configuration data of an operating system.
    /// </summary>
    [DataContract(Name = "bcdMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class BcdMetadata
    {
    }
}
