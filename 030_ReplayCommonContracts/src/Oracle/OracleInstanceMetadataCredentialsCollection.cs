/*
 * DataContractSerializer writes this list as oracleInstanceMetadataCredentialsCollection, with one
 * oracleInstanceMetadataCredentials element per item in list order; Collection<T> behaviour is
 * unchanged, so duplicates and null items are accepted.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Oracle;

namespace Replay.Common.Contracts.Oracle
{
    [System.Runtime.Serialization.CollectionDataContract(Name = "oracleInstanceMetadataCredentialsCollection",
                                       ItemName = "oracleInstanceMetadataCredentials",
                                       Namespace = "http://backup.example/management/api/2010/05")]
    public class OracleInstanceMetadataCredentialsCollection : System.Collections.ObjectModel.Collection<OracleInstanceMetadataCredentials>
    {
    }
}
