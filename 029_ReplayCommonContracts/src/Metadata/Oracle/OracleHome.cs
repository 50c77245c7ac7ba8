/*
 * Describes one Oracle home: its name, edition, base and home paths, and the instances that belong
 * to it.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [DataContract(Name = "oracleHome", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleHome
    {
        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "databaseEdition", Order = 2)]
        public string DatabaseEdition { get; set; }

        [DataMember(Name = "basePath", Order = 3)]
        public string BasePath { get; set; }

        [DataMember(Name = "homePath", Order = 4)]
        public string HomePath { get; set; }

        /// <summary>
        /// This collection is not created by a constructor, so it is null until it is assigned or
        /// supplied in the serialized input.
        /// </summary>
        [DataMember(Name = "instances", Order = 5)]
        public OracleInstanceCollection Instances { get; set; }
    }
}
