/*
 * Dictionary of RepositorySummaryInfo keyed by Guid. It is exposed as a collection data contract
 * whose items are named "backupRepositoryInfo".
 */
using Replay.Core.Contracts.Repositories;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BackupStorage
{
    [Serializable]
    [CollectionDataContract(Name = "backupRepositoryInfoDictionary", ItemName = "backupRepositoryInfo", Namespace = ReplayConstants.DataContractNamespace)]
    public class BackupRepositoryInfoDictionary : Dictionary<Guid, RepositorySummaryInfo>
    {
        public BackupRepositoryInfoDictionary()
        {
        }

        /// <summary>
        /// Copies the entries of an existing dictionary. A duplicate key is impossible because the
        /// source dictionary already has unique keys.
        /// </summary>
        public BackupRepositoryInfoDictionary(IDictionary<Guid, RepositorySummaryInfo> infos) : base(infos)
        {
        }

        /// <summary>
        /// Needed because Dictionary implements ISerializable, so a [Serializable] subclass must be
        /// rebuilt through this constructor.
        /// </summary>
        protected BackupRepositoryInfoDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
