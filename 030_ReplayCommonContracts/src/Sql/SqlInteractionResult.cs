/*
 * Records the outcome of one SQL service action on a server, with any error, and converts it into
 * the general mount and dismount result. The conversion copies the error and server name as they
 * are and maps the action through a fixed switch.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Rollback;
using WCFClientBase;

namespace Replay.Common.Contracts.Sql
{
    [DataContract(Name = "sqlInteractionResult", Namespace = DataContractNamespaces.Management)]
    public class SqlInteractionResult
    {
        [DataMember(Name = "interactionAction")]
        public SqlInteractionAction InteractionAction { get; set; }

        [DataMember(Name = "serverName")]
        public string ServerName { get; set; }

        [DataMember(Name = "error")]
        public ServerError Error { get; set; }

        public MountDismountResult ToMountDismountResult()
        {
            return new MountDismountResult
            {
                MountDismountAction = ConvertAction(InteractionAction),
                Error = this.Error,
                ServerName = this.ServerName
            };
        }

        /// <summary>
        /// Maps each SQL action to its Sql-prefixed mount action; for example, StopFailed becomes
        /// SqlStopFailed and StartBackSucceeded becomes SqlStartBackSucceeded.
        /// </summary>
        private static MountDismountAction ConvertAction(SqlInteractionAction interactionAction)
        {
            switch (interactionAction)
            {
                case SqlInteractionAction.StartSucceeded: return MountDismountAction.SqlStartSucceeded;
                case SqlInteractionAction.StartFailed: return MountDismountAction.SqlStartFailed;
                case SqlInteractionAction.StartBackSucceeded: return MountDismountAction.SqlStartBackSucceeded;
                case SqlInteractionAction.StartBackFailed: return MountDismountAction.SqlStartBackFailed;
                case SqlInteractionAction.StopFailed: return MountDismountAction.SqlStopFailed;
                case SqlInteractionAction.StopSucceeded: return MountDismountAction.SqlStopSucceeded;
                // Any other value, including an undefined cast or an enum member not listed above,
                // falls back to UnspecifiedAction instead of throwing.
                default: return MountDismountAction.UnspecifiedAction;
            }
        }
    }
}
