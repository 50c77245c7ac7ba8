using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Class that stores storage account source.
    /// </summary>
    [Serializable]
    [DataContract(Name = "storageAccount", Namespace = "http://contracts.example/management/api/2010/05")]
    public class NasStorageAccount
    {
        /// <summary>
        /// Get or sets the Storage account Id.
        /// </summary>
        [DataMember(Name = "id")]
        public ushort Id { get; set; }

        /// <summary>
        /// Get or sets the Associated NAS Service Id.
        /// </summary>
        [DataMember(Name = "nasServiceId")]
        public ushort NasServiceId { get; set; }

        /// <summary>
        /// Get or sets the Azure storage account connection string.
        /// </summary>
        [DataMember(Name = "connectionString")]
        public string ConnectionString { get; set; }
    }
}
