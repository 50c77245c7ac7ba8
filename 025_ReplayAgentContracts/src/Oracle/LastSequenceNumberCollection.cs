using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Oracle
{
    using System;

    /// <summary>
    /// Defines a collection containing last sequence numbers for defined oracle instances.
    /// </summary>
    [CollectionDataContract(Name = "lastSequenceNumberCollection", ItemName = "logFileLastSequenceNumber", Namespace = "http://vendor.example/management/api/2010/05")]
    [Serializable]
    public class LastSequenceNumberCollection : Collection<LogFileLastSequenceNumber>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LastSequenceNumberCollection" /> class.
        /// </summary>
        public LastSequenceNumberCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LastSequenceNumberCollection" /> class.
        /// </summary>
        ///
        /// <param name="list">The list of items to be added.</param>
        public LastSequenceNumberCollection(IList<LogFileLastSequenceNumber> list)
            : base(list)
        {
        }
    }
}
