using System;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Represents an extended metadata of server.
    /// </summary>
    [DataContract]
    public class ExtendedServerMetadata
    {
        /// <summary>
        /// Gets or sets a version of server.
        /// </summary>
        [DataMember]
        public Version Version { get; set; }

        /// <summary>
        /// Gets or sets a database instance number in the server.
        /// </summary>
        [DataMember]
        public int DatabaseNumber { get; set; }
    }
}
