/*
 * Job request to enable archive log mode; it adds no members, so all it carries comes from
 * BackgroundJobRequest.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.EnableArchiveLogMode
{
    [DataContract(Name = "enableArchiveLogModeJobRequest", Namespace = XmlIds.SchemaNamespace)]
    public class EnableArchiveLogModeJobRequest : BackgroundJobRequest { }
}
