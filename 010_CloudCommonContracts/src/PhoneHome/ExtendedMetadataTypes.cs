namespace Cloud.Common.Contracts.PhoneHome
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The type of volume contents.
    /// </summary>
    [DataContract]
    [Flags]
    public enum ExtendedMetadataTypes
    {
        /// <summary>
        /// The sub-type is not assigned.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// The sub-type representing SQL database was in the snapshot.
        /// </summary>
        [EnumMember]
        SQL = 1 << 0,

        /// <summary>
        /// The sub-type representing Exchange server was in the snapshot.
        /// </summary>
        [EnumMember]
        Exchange = 1 << 1,

        /// <summary>
        /// The sub-type representing information about encryption.
        /// </summary>
        [EnumMember]
        Encryption = 1 << 2,

        /// <summary>
        /// The sub-type representing information about virtualization.
        /// </summary>
        [EnumMember]
        Virtualization = 1 << 3,

        /// <summary>
        /// The sub-type representing information about a checksum check.
        /// </summary>
        [EnumMember]
        FileIntegrityCheck = 1 << 4,

        /// <summary>
        /// The sub-type representing information about a SQL integrity check.
        /// </summary>
        [EnumMember]
        SqlIntegrityCheck = 1 << 5,

        /// <summary>
        /// The sub-type representing information about an Exchange integrity check.
        /// </summary>
        [EnumMember]
        ExchangeIntegrityCheck = 1 << 6,

        /// <summary>
        /// The sub-type representing information about the execution of a backup.
        /// </summary>
        [EnumMember]
        BackupExecution = 1 << 7,

        /// <summary>
        /// The sub-type representing information about the execution of a replication.
        /// </summary>
        [EnumMember]
        Replication = 1 << 8
    }
}
