using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.ServiceHost.Implementation.Configuration
{
    /// <summary>
    /// Service configuration storage.
    /// </summary>
    [Serializable]
    [DataContract(Name = "serviceConfigurationStorage", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ServiceConfigurationStorage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceConfigurationStorage"/> class.
        /// </summary>
        public ServiceConfigurationStorage()
        {
            // Both dictionaries start empty, so a storage created fresh can take writes at once.
            SerializedFiles = new Dictionary<string, byte[]>();
            SerializedData = new Dictionary<string, byte[]>();
        }

        /// <summary>
        /// Gets or sets the serialized service configuration.
        /// </summary>
        [DataMember(Name = "serializedServiceConfiguration")]
        public ServiceConfigurationEntry SerializedServiceConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the serialized files.
        /// </summary>
        [DataMember(Name = "serializedFiles")]
        public Dictionary<string, byte[]> SerializedFiles { get; set; }

        /// <summary>
        /// Gets or sets serialized data.
        /// </summary>
        [DataMember(Name = "serializedData")]
        public Dictionary<string, byte[]> SerializedData { get; set; }

        /// <summary>
        /// Service configuration entry.
        /// </summary>
        [Serializable]
        [DataContract(Name = "serviceConfigurationEntry", Namespace = "http://ralridor.com/management/api/2010/05")]
        public class ServiceConfigurationEntry
        {
            /// <summary>
            /// Gets or sets the configuration type full name.
            /// </summary>
            [DataMember(Name = "configurationTypeFullName")]
            public string ConfigurationTypeFullName { get; set; }

            /// <summary>
            /// Gets or sets the serialized service configuration.
            /// </summary>
            [DataMember(Name = "serializedServiceConfiguration")]
            public byte[] SerializedServiceConfiguration { get; set; }
        }
    }
}
