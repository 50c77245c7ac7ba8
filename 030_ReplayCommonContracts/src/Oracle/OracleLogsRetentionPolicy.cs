/*
 * Retention setting given as a unit and a count, serializable both by the runtime serializer and
 * as a data contract; Quantity defaults to 0, and nothing here rejects negative values.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle
{
    [Serializable]
    [System.Runtime.Serialization.DataContract(Name = "oracleLogsRetentionPolicy",
                                                Namespace = "http://backup.example/management/api/2010/05")]
    public class OracleLogsRetentionPolicy
    {
        [DataMember(Name = "unit")]
        public RetentionUnit Unit { get; set; }
        [DataMember(Name = "quantity")]
        public int Quantity { get; set; }
    }
}
