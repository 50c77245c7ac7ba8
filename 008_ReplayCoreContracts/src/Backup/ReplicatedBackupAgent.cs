/*
 * Backup agent that has been replicated to slave cores, which are listed in SlaveCores. The
 * obsolete slaveCoreId and slaveCoreHostName strings are kept for older streams. Setting either
 * one rebuilds SlaveCores as a single entry built from both, but only once the id is non-empty.
 * Unordered members deserialize in alphabetical order: the host name is read first, the id then
 * builds the entry, and slaveCoreIds replaces it if present.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Backup
{
    [DataContract(Name = "replicatedBackupAgent", Namespace = GlobalConstants.Namespace)]
    public class ReplicatedBackupAgent : BackupAgent
    {
        private string _slaveCoreId;
        private string _slaveCoreHostName;
        
        public ReplicatedBackupAgent()
        {
            SlaveCores = new SlaveCoreInfosCollection();

        }
        
        [Obsolete("This property was left for backward compatibility. Use SlaveCoreIds instead.")]
        [DataMember(Name = "slaveCoreHostName")]
        public string SlaveCoreHostName
        {
            get => _slaveCoreHostName;
            set
            {
                _slaveCoreHostName = value;
                // Skips the rebuild until an id exists; when the id arrives later, its setter
                // picks up this host name.
                if (!string.IsNullOrEmpty(_slaveCoreId))
                {
                    SlaveCores = new SlaveCoreInfosCollection
                    {
                        new SlaveCoreInfo
                        {
                            SlaveCoreHostName = _slaveCoreHostName,
                            SlaveCoreId = Guid.Parse(_slaveCoreId)
                        }
                    };
                }
            }
        }

        [Obsolete("This property was left for backward compatibility. Use SlaveCoreIds instead.")]
        [DataMember(Name = "slaveCoreId")]
        public string SlaveCoreId
        {
            get => _slaveCoreId;
            set
            {
                _slaveCoreId = value;
                if (!string.IsNullOrEmpty(_slaveCoreId))
                {
                    // Guid.Parse throws FormatException for a non-empty id that is not a valid
                    // GUID.
                    SlaveCores = new SlaveCoreInfosCollection
                    {
                        new SlaveCoreInfo
                        {
                            SlaveCoreHostName = _slaveCoreHostName,
                            SlaveCoreId = Guid.Parse(_slaveCoreId)
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Serialized as "slaveCoreIds" even though it holds full SlaveCoreInfo entries.
        /// </summary>
        [DataMember(Name = "slaveCoreIds")]
        public SlaveCoreInfosCollection SlaveCores { get; set; }
    }
}
