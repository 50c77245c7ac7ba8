/*
 * Response wrapping the remount request and a collection of warnings; the constructor makes both
 * non-null for newly created objects.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
    [DataContract(Name = "remountDatabasesResponse",
                  Namespace = "http://backup.example/management/api/2010/05")]
    public class RemountDatabasesResponse
    {
        public RemountDatabasesResponse()
        {
            RemountDatabases       = new RemountDatabases();
            RemountDatabaseWarnings = new RemountDatabaseWarningsCollection();
        }

        [DataMember(Name = "remountDatabases")]
        public RemountDatabases RemountDatabases { get; set; }

        [DataMember(Name = "remountDatabaseWarnings")]
        public RemountDatabaseWarningsCollection RemountDatabaseWarnings { get; private set; }

        /// <summary>
        /// Has no DataMember attribute, so DataContractSerializer leaves it out and it is null
        /// after deserialization.
        /// </summary>
        public string RollbackJobRequestModel { get; set; }
    }
}
