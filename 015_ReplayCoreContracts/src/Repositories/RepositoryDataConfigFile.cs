/*
 * Data-contract enum naming repository data configuration files, serialized under the old
 * namespace as repositoryDataFiles.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts;


namespace Replay.Core.Contracts.Repositories
{
    [DataContract(Namespace = Definitions.NamespaceOld, Name = "repositoryDataFiles")]
    public enum RepositoryDataConfigFile
    {
        [EnumMember]
        Records
    }
}
