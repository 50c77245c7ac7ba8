namespace Replay.Agent.Contracts.Oracle
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;

    /// <summary>
    /// Defines contract for a Oracle settings.
    /// </summary>
    [DataContract(Name = "oracleSettings", Namespace = "http://vendor.example/management/api/2010/05")]
    [Serializable]
    public class OracleSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OracleSettings" /> class.
        /// </summary>
        public OracleSettings()
        {
            // This sets a default listener port of 1521, which applies when settings are built
            // locally. Deserialization does not run this constructor, so a received message
            // without the member gets zero instead.
            this.ListenerPort = 1521;
        }

        /// <summary>
        /// Gets or sets the port number.
        /// </summary>
        ///
        /// <value>
        /// The port number.
        /// </value>
        [DataMember(Name = "listenerPort")]
        public int ListenerPort { get; set; }
    }
}
