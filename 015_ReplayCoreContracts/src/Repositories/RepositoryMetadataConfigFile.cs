/*
 * Data-contract enum naming repository metadata configuration files; every member is marked
 * EnumMember and serialized under the old namespace as repositoryMetadataFiles.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts;

namespace Replay.Core.Contracts.Repositories
{
    [DataContract(Namespace = Definitions.NamespaceOld, Name = "repositoryMetadataFiles")]
    public enum RepositoryMetadataConfigFile
    {
        [EnumMember]
        Bmap,
        [EnumMember]
        Mbr,
        [EnumMember]
        Record_ids,
        [EnumMember]
        Rmap
    }
}
