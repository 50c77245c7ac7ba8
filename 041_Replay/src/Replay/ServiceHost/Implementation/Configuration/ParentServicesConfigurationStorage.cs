using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.ServiceHost.Implementation.Configuration
{
    /// <summary>
    /// Information about services configurations.
    /// </summary>
    [Serializable]
    [DataContract(Name = "servicesConfigurationStorage", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ParentServicesConfigurationStorage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParentServicesConfigurationStorage"/> class.
        /// </summary>
        public ParentServicesConfigurationStorage()
        {
            // This starts with an empty map, so Version stays null and BackupTimestamp stays
            // DateTime.MinValue until they are set.
            ServicesConfigurations = new Dictionary<string, ServiceConfigurationStorage>();
        }

        /// <summary>
        /// Gets or sets the services configurations.
        /// </summary>
        [DataMember(Name = "servicesConfigurations")]
        public Dictionary<string, ServiceConfigurationStorage> ServicesConfigurations { get; set; }

        /// <summary>
        /// Backup Version
        /// </summary>
        [DataMember(Name = "version")]
        public Version Version { get; set; }

        /// <summary>
        /// Backup timestamp
        /// </summary>
        [DataMember(Name = "backupTimestamp")]
        public DateTime BackupTimestamp { get; set; }
    }
}
