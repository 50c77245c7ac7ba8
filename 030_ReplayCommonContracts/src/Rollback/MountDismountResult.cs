/*
 * Outcome of one mount, dismount, attach, detach, take-offline or start/stop step, together with
 * collection types for many outcomes and for warning strings. A single MountDismountAction value
 * drives all the logic: the computed properties sort it into success or failure and into one of
 * four categories, Exchange, SQL instance, SQL database or Oracle. Those properties have no
 * DataMember attribute, so they are not serialized; each side recomputes them from the action.
 * OracleInteractionResult.ToMountDismountResult is one producer of this type.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Common.Contracts.Rollback
{
    [DataContract(Name = "mountDismountResult",
                  Namespace = "http://backup.example/management/api/2010/05")]
    public class MountDismountResult
    {
        /// <summary>
        /// The only member the classification properties read; ServerName, DatabaseName,
        /// DistinguishedMailStoreName and Error are carried along but never inspected here.
        /// </summary>
        [DataMember(Name = "mountDismountAction")]
        public MountDismountAction MountDismountAction { get; set; }

        [DataMember(Name = "serverName")]
        public string ServerName { get; set; }

        [DataMember(Name = "databaseName")]
        public string DatabaseName { get; set; }

        [DataMember(Name = "distinguishedMailStoreName")]
        public string DistinguishedMailStoreName { get; set; }

        [DataMember(Name = "error")]
        public ServerError Error { get; set; }

        /// <summary>
        /// True for the fifteen Succeeded values that also appear in the category properties below,
        /// plus MailStoreAlreadyDismounted. Any failure value, UnspecifiedAction or unlisted value
        /// gives false. A new success value must be added here as well as to its category, or
        /// collection-wide checks will report failure.
        /// </summary>
        public bool IsSucceeded
        {
            get
            {
                return MountDismountAction == MountDismountAction.MountSucceeded ||
                       MountDismountAction == MountDismountAction.DismountSucceeded ||
                       MountDismountAction == MountDismountAction.MountBackSucceeded ||
                       MountDismountAction == MountDismountAction.AttachSucceeded ||
                       MountDismountAction == MountDismountAction.DetachSucceeded ||
                       MountDismountAction == MountDismountAction.SqlStartSucceeded ||
                       MountDismountAction == MountDismountAction.SqlStopSucceeded ||
                       MountDismountAction == MountDismountAction.TakeOfflineSucceeded ||
                       MountDismountAction == MountDismountAction.AttachBackSucceeded ||
                       MountDismountAction == MountDismountAction.SqlStartBackSucceeded ||
                       MountDismountAction == MountDismountAction.TakeOfflineBackSucceeded ||
                       MountDismountAction == MountDismountAction.MailStoreAlreadyDismounted ||
                       MountDismountAction == MountDismountAction.OracleDatabaseStartSucceeded ||
                       MountDismountAction == MountDismountAction.OracleDatabaseStopSucceeded ||
                       MountDismountAction == MountDismountAction.OracleServiceStartSucceeded ||
                       MountDismountAction == MountDismountAction.OracleServiceStopSucceeded;
            }
        }

        /// <summary>
        /// Mount, dismount and mount-back outcomes, each succeeded or failed, plus
        /// MailStoreAlreadyDismounted. No value appears in more than one of the four category
        /// lists, so at most one category property is true for a given result.
        /// </summary>
        public bool IsExchangeResult
        {
            get
            {
                return MountDismountAction == MountDismountAction.MountSucceeded ||
                       MountDismountAction == MountDismountAction.MountFailed ||
                       MountDismountAction == MountDismountAction.DismountSucceeded ||
                       MountDismountAction == MountDismountAction.DismountFailed ||
                       MountDismountAction == MountDismountAction.MountBackSucceeded ||
                       MountDismountAction == MountDismountAction.MountBackFailed ||
                       MountDismountAction == MountDismountAction.MailStoreAlreadyDismounted;
            }
        }

        /// <summary>
        /// Start, stop and start-back outcomes, each succeeded or failed.
        /// </summary>
        public bool IsSqlServerResult
        {
            get
            {
                return MountDismountAction == MountDismountAction.SqlStartBackFailed ||
                       MountDismountAction == MountDismountAction.SqlStartBackSucceeded ||
                       MountDismountAction == MountDismountAction.SqlStartFailed ||
                       MountDismountAction == MountDismountAction.SqlStartSucceeded ||
                       MountDismountAction == MountDismountAction.SqlStopFailed ||
                       MountDismountAction == MountDismountAction.SqlStopSucceeded;
            }
        }

        /// <summary>
        /// Attach, attach-back, detach, take-offline and take-offline-back outcomes; detach has no
        /// back variant in this list.
        /// </summary>
        public bool IsSqlDatabaseResult
        {
            get
            {
                return MountDismountAction == MountDismountAction.AttachBackFailed ||
                       MountDismountAction == MountDismountAction.AttachBackSucceeded ||
                       MountDismountAction == MountDismountAction.AttachFailed ||
                       MountDismountAction == MountDismountAction.AttachSucceeded ||
                       MountDismountAction == MountDismountAction.DetachFailed ||
                       MountDismountAction == MountDismountAction.DetachSucceeded ||
                       MountDismountAction == MountDismountAction.TakeOfflineBackFailed ||
                       MountDismountAction == MountDismountAction.TakeOfflineBackSucceeded ||
                       MountDismountAction == MountDismountAction.TakeOfflineFailed ||
                       MountDismountAction == MountDismountAction.TakeOfflineSucceeded;
            }
        }

        /// <summary>
        /// Covers database and service start/stop outcomes alike, so every value ConvertAction in
        /// OracleInteractionResult produces, other than UnspecifiedAction, lands here.
        /// </summary>
        public bool IsOracleDatabaseResult
        {
            get
            {
                return MountDismountAction == MountDismountAction.OracleDatabaseStartFailed ||
                       MountDismountAction == MountDismountAction.OracleDatabaseStartSucceeded ||
                       MountDismountAction == MountDismountAction.OracleDatabaseStopSucceeded ||
                       MountDismountAction == MountDismountAction.OracleDatabaseStopFailed ||
                       MountDismountAction == MountDismountAction.OracleServiceStartFailed ||
                       MountDismountAction == MountDismountAction.OracleServiceStartSucceeded ||
                       MountDismountAction == MountDismountAction.OracleServiceStopFailed ||
                       MountDismountAction == MountDismountAction.OracleServiceStopSucceeded;
            }
        }

        /// <summary>
        /// UnspecifiedAction belongs to no category and is not a success, so a result holding it
        /// returns false from every other property in this class.
        /// </summary>
        public bool IsUnspecifiedError
        {
            get { return MountDismountAction == MountDismountAction.UnspecifiedAction; }
        }
    }


    [System.Runtime.Serialization.CollectionDataContract(Name = "mountDismountResultsCollection",
                                       ItemName = "mountDismountResult",
                                       Namespace = "http://backup.example/management/api/2010/05")]
    public class MountDismountResultsCollection : Collection<MountDismountResult>
    {
        /// <summary>
        /// Appends items in the given order and keeps duplicates; a null argument is ignored
        /// instead of raising an error.
        /// </summary>
        public void AddRange(MountDismountResultsCollection mountDismountResultsCollection)
        {
            if (mountDismountResultsCollection == null)
                return;
            foreach (var mountDismountResult in mountDismountResultsCollection)
                Add(mountDismountResult);
        }

        /// <summary>
        /// All returns true for an empty sequence, so a collection with no results counts as
        /// succeeded; a single UnspecifiedAction item makes the whole collection fail.
        /// </summary>
        public bool IsSucceeded()
        {
            return this.All(x => x.IsSucceeded);
        }
    }


    /// <summary>
    /// Plain list of warning strings, each serialized as a remountWarning element inside
    /// remountWarningsCollection.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContract(Name = "remountWarningsCollection",
                                       ItemName = "remountWarning",
                                       Namespace = "http://backup.example/management/api/2010/05")]
    public class RemountWarningsCollection : Collection<string>
    {
    }
}
