/*
 * Data contract that bundles metadata credentials, an instance and a home name into one serialized
 * element; the three members are independent, and nothing checks that any of them is set.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Oracle;

namespace Replay.Common.Contracts.Oracle
{
    [System.Runtime.Serialization.DataContract(Name = "oracleInstanceMetadataCredentials",
                                                Namespace = "http://backup.example/management/api/2010/05")]
    public class OracleInstanceMetadataCredentials
    {
        [DataMember(Name = "metadataCredentials")]
        public MetadataCredentials MetadataCredentials { get; set; }

        [DataMember(Name = "instance")]
        public OracleInstance Instance { get; set; }

        /// <summary>
        /// Plain string; a null or empty value passes through unchecked.
        /// </summary>
        [DataMember(Name = "oracleHomeName")]
        public string OracleHomeName { get; set; }
    }
}
