using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Oracle.Enums;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    /// <summary>
    /// Data contract class representing an oracle log file.
    /// </summary>
    [DataContract(Name = "oracleLogFile", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OracleLogFile
    {
        /// <summary>
        /// The Id of the group this log file belongs to.
        /// </summary>
        /// <remarks>This will be reflected in the file name, formatted as log_{Group}.</remarks>
        [DataMember(Name = "groupId", Order = 0)]
        public long GroupId { get; set; }

        /// <summary>
        /// The file path to the log file
        /// </summary>
        [DataMember(Name="path", Order = 1)]
        public string Path { get; set; }

        /// <summary>
        /// The log file type.
        /// </summary>
        [DataMember(Name="type", Order = 2)]
        public OracleLogFileType Type { get; set; }

        /// <summary>
        /// Is this log file actively being used?
        /// </summary>
        [DataMember(Name = "isRecovery", Order = 3)]
        public bool IsRecovery { get; set; }

        /// <summary>
        /// The status for the log file
        /// </summary>
        [DataMember(Name = "status", Order = 4)]
        public OracleLogFileStatus Status { get; set; }

        /// <summary>
        /// The volume name for the volume the log file lies upon.
        /// </summary>
        [DataMember(Name = "pathVolume", Order = 5)]
        public VolumeName PathVolume { get; set; }
    }

    /// <summary>
    /// A collection of <see cref="OracleLogFile"/> objects.
    /// </summary>
    [CollectionDataContract(Name = "oracleLogFileCollection", ItemName="oracleLogFile", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class OracleLogFileCollection : Collection<OracleLogFile>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public OracleLogFileCollection()
            :base()
        {}

        /// <summary>
        /// Create a class with specified data.
        /// </summary>
        /// <param name="list">The list of elements to use to initialize the collection.</param>
        public OracleLogFileCollection(IList<OracleLogFile> list)
            :base(list)
        {
        }
    }
}
