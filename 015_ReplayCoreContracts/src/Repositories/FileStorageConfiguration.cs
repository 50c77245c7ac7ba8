/*
 * Holds a numeric repository file device ID and a file name, with lowercase names on its data
 * members.
 */
namespace Replay.Core.Contracts.Repositories
{
    using System.Runtime.Serialization;

    public class FileStorageConfiguration
    {
        [DataMember(Name = "repositoryFileDeviceId")]
        public int RepositoryFileDeviceId { get; set; }

        [DataMember(Name = "fileName")]
        public string FileName { get; set; }
    }
}
