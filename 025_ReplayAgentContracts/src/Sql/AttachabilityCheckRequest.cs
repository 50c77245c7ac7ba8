/*
 * Request contract for starting an attachability check on SQL databases. It carries the instances
 * with their databases, the locations of database files on volume images, and where to call back.
 * It also holds the timeouts, retry limits and connection options for the task. The two
 * collections can only be filled, not replaced, by callers, while the callback and scalar settings
 * have public setters.
 */
namespace Replay.Agent.Contracts.Sql
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "startAttachabilityCheckRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AttachabilityCheckRequest
    {
        #region Constructors

        /// <summary>
        /// Both collections start empty rather than null. A deserializer that skips constructors,
        /// such as DataContractSerializer, still leaves them null when the message omits them.
        /// </summary>
        public AttachabilityCheckRequest()
        {
            this.Instances = new InstanceInfoCollection();
            this.DatabaseFileLocations = new DatabaseFileLocationInfoCollection();
        }

        #endregion

        #region Instances properties

        [DataMember(Name = "instances", IsRequired = false)]
        public InstanceInfoCollection Instances { get; private set; }

        [DataMember(Name = "fileLocations")]
        public DatabaseFileLocationInfoCollection DatabaseFileLocations { get; private set; }

        /// <summary>
        /// No default is set, so this stays null until a caller or the message supplies it.
        /// </summary>
        [DataMember(Name = "CallbackInfo")]
        public ReplayEngineCallbackInfo CallbackInfo { get; set; }

        #endregion

        #region Defined properties for attachability check task

        [DataMember(Name = "connectionTimeout")]
        public TimeSpan ConnectionTimeout { get; set; }

        [DataMember(Name = "executionTimeout")]
        public TimeSpan ExecutionTimeout { get; set; }

        [DataMember(Name = "sqlDatabaseLockTimeout")]
        public TimeSpan SqlDatabaseLockTimeout { get; set; }

        [DataMember(Name = "maxRetries")]
        public UInt32 MaxRetries { get; set; }

        [DataMember(Name = "maxDetachRetries")]
        public UInt32 MaxDetachRetries { get; set; }

        [DataMember(Name = "skipCheckWhenFileStreamPathTooLong")]
        public bool SkipCheckWhenFileStreamPathTooLong { get; set; }

        [DataMember(Name = "nonPooledConnection")]
        public bool NonPooledConnection { get; set; }

        #endregion
    }
}
