using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Metadata.Oracle.Rman
{
    /// <summary>
    /// Adds no members of its own and gives Volume data a separate contract name,
    /// rmanBackupAsVolume. The serializer writes the inherited Volume members before any members
    /// declared on a derived contract.
    /// </summary>
    [Serializable]
    [DataContract(Name = "rmanBackupAsVolume", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RmanBackupAsVolume : Volume
    {
    }

    /// <summary>
    /// Collection class that represent the list of <see cref="RmanBackupAsVolume"/> objects.
    /// </summary>
    [CollectionDataContract(Name = "rmanBackupAsVolumeCollection", ItemName = "oracleInstance", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RmanBackupAsVolumeCollection : Collection<RmanBackupAsVolume>
    {
        /// <summary>
        /// Default collection constructor.
        /// </summary>
        public RmanBackupAsVolumeCollection()
        : base()
        {
        }

        /// <summary>
        /// Collection constructor that initializes a collection with a simple list.
        /// </summary>
        /// <param name="list">List of objects for this collection to contain.</param>
        public RmanBackupAsVolumeCollection(IList<RmanBackupAsVolume> list)
            : base(list)
        {
        }
    }
}
