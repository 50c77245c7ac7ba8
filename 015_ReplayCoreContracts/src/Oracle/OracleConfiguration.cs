/*
 * Root of the Oracle configuration contract. Constructing it builds the core settings, which in
 * turn build their nested integrity-check and truncation defaults.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Oracle
{
    [Serializable]
    [DataContract(Name = "oracleConfiguration", Namespace = XmlIds.SchemaNamespace)]
    public class OracleConfiguration
    {
        public OracleConfiguration()
        {
            this.CoreOracleSettings = new CoreOracleSettings();
        }

        [DataMember(Name = "coreOracleSettings")]
        public CoreOracleSettings CoreOracleSettings { get; set; }
    }
}
