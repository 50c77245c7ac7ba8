using System;
using System.Runtime.Serialization;

namespace WCFClientBase
{
    /// <summary>
    /// The timeouts that a client applies to its calls.
    /// </summary>
    [DataContract]
    public class ClientTimeoutSettings
    {
        public ClientTimeoutSettings()
        {
            ConnectionTimeout = TimeSpan.FromMinutes(5);
            ReadWriteTimeout = TimeSpan.FromMinutes(5);
            ConnectionUITimeout = TimeSpan.FromSeconds(30);
        }

        /// <summary>
        /// Gets or sets the time that a call may take until its response arrives.
        /// </summary>
        [DataMember]
        public TimeSpan ConnectionTimeout { get; set; }

        /// <summary>
        /// Gets or sets the time that one read or write of a call's stream may take.
        /// </summary>
        [DataMember]
        public TimeSpan ReadWriteTimeout { get; set; }

        /// <summary>
        /// Gets or sets the time that an in-memory call may take.
        /// </summary>
        [DataMember]
        public TimeSpan ConnectionUITimeout { get; set; }
    }
}
