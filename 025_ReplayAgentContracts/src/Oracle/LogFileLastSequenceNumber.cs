namespace Replay.Agent.Contracts.Oracle
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Define a last sequence number for redo log file for defined oracle instance.
    /// </summary>
    [DataContract(Name = "logFileLastSequenceNumber", Namespace = "http://vendor.example/management/api/2010/05")]
    [Serializable]
    public class LogFileLastSequenceNumber
    {
        /// <summary>
        /// Gets or sets the name of the oracle instance.
        /// </summary>
        ///
        /// <value>
        /// The name of the oracle instance.
        /// </value>
        [DataMember(Name = "oracleInstanceName")]
        public string OracleInstanceName { get; set; }

        /// <summary>
        /// Gets or sets the sequence number.
        /// </summary>
        ///
        /// <value>
        /// The sequence number.
        /// </value>
        [DataMember(Name = "sequenceNumber")]
        public long SequenceNumber { get; set; }
    }
}
