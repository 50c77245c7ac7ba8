/*
 * Asks a core to import recovery data from one or more cloud archive containers.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Archive
{
    [DataContract]
    public class ArchiveImportRequest
    {
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public IEnumerable<CloudArchiveLocation> ArchiveContainers { get; set; }
    }

    /// <summary>
    /// Plain collection of import requests. The second constructor wraps the given list instead of
    /// copying it.
    /// </summary>
    public class RegisteredLegacySeedDriveCollection : Collection<ArchiveImportRequest>
    {
        public RegisteredLegacySeedDriveCollection()
        {
        }

        public RegisteredLegacySeedDriveCollection(IList<ArchiveImportRequest> initialValue)
            : base(initialValue)
        {
        }
    }
}
