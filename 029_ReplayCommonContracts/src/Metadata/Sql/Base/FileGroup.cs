/*
 * A SQL Server file group with its id, name, default and FILESTREAM flags, and the data files it
 * contains.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    [DataContract(Name = "fileGroup", Namespace = Constants.ManagementApiContractNamespace)]
    public class FileGroup
    {
        /// <summary>
        /// The serializer skips this constructor, so after deserialization DataFiles comes from the
        /// input and is null when the input has no dataFiles element.
        /// </summary>
        public FileGroup()
        {
            DataFiles = new DataFilesCollection();
        }

        [DataMember(Name = "id", Order = 1)]
        public int Id { get; set; }
        [DataMember(Name = "name", Order = 2)]
        public string Name { get; set; }
        [DataMember(Name = "isDefault", Order = 3)]
        public bool IsDefault { get; set; }
        [DataMember(Name = "isFileStream", Order = 4)]
        public bool IsFileStream { get; set; }
        /// <summary>
        /// The private setter keeps callers from replacing the collection, but the data contract
        /// serializer can still assign it.
        /// </summary>
        [DataMember(Name = "dataFiles", Order = 5)]
        public DataFilesCollection DataFiles { get; private set; }
    }
}
