/*
 * Result of an instance interaction as it is sent over the wire. ToMountDismountResult turns it
 * into the shared MountDismountResult type by mapping the action enum and copying the database
 * name and error.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Rollback;
using WCFClientBase;

namespace Replay.Common.Contracts.Oracle
{
    [System.Runtime.Serialization.DataContract(Name = "oracleInteractionResult",
                                                Namespace = "http://backup.example/management/api/2010/05")]
    public class OracleInteractionResult
    {
        [DataMember(Name = "interactionAction")]
        public OracleInteractionAction InteractionAction { get; set; }

        [DataMember(Name = "databaseName")]
        public string DatabaseName { get; set; }

        [DataMember(Name = "error")]
        public ServerError Error { get; set; }

        /// <summary>
        /// ServerName and DistinguishedMailStoreName stay null in the returned result, because this
        /// type has no values for them.
        /// </summary>
        public MountDismountResult ToMountDismountResult()
        {
            return new MountDismountResult
            {
                MountDismountAction = ConvertAction(InteractionAction),
                Error = Error,
                DatabaseName = DatabaseName
            };
        }

        /// <summary>
        /// Maps only the four start and stop outcomes to their OracleService counterparts, which
        /// IsOracleDatabaseResult and IsSucceeded recognise. Any other value becomes
        /// UnspecifiedAction, so the converted result reports true from IsUnspecifiedError and
        /// false from IsSucceeded.
        /// </summary>
        private static MountDismountAction ConvertAction(OracleInteractionAction interactionAction)
        {
            switch (interactionAction)
            {
                case OracleInteractionAction.StartSucceeded:
                    return MountDismountAction.OracleServiceStartSucceeded;
                case OracleInteractionAction.StartFailed:
                    return MountDismountAction.OracleServiceStartFailed;
                case OracleInteractionAction.StopFailed:
                    return MountDismountAction.OracleServiceStopFailed;
                case OracleInteractionAction.StopSucceeded:
                    return MountDismountAction.OracleServiceStopSucceeded;
            }
            return MountDismountAction.UnspecifiedAction;
        }
    }
}
