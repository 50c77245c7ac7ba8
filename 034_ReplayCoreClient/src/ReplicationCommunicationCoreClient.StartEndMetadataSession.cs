/*
 * Ends a recovery-point metadata replication session. When DoInMemoryCalls is set, the call is
 * dispatched in-process; otherwise it is sent as an HTTP DELETE to a templated URI. Both paths
 * wrap the call in a profiling mark that closes when the returned task completes.
 */
namespace Replay.Core.Client
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Threading.Tasks;
  using Replay.Core.Contracts.Replication;
  using Microsoft.Http;
  using WCFClientBase;

  public partial class ReplicationCommunicationCoreClient : ClientBase, IReplicationCommunicationCoreClient
  {
    public Task StartEndRecoveryPointMetadataReplicationSession(string agentId, string jobId, string sessionId, string parentSessionId, string commit)
    {
      // The four path segments and the commit query value are filled by name from nvc, and
      // BindByName resolves them against this.Uri.
      UriTemplate template = new UriTemplate("slave/metadata/{agentId}/{jobId}/{sessionId}/{parentSessionId}?commit={commit}");
      NameValueCollection nvc = new NameValueCollection();
      // Values are encoded only for URI binding; the in-memory path below receives the raw
      // strings.
      nvc.Add("agentId", ParameterEncoder.Encode(agentId));
      nvc.Add("jobId", ParameterEncoder.Encode(jobId));
      nvc.Add("sessionId", ParameterEncoder.Encode(sessionId));
      nvc.Add("parentSessionId", ParameterEncoder.Encode(parentSessionId));
      nvc.Add("commit", ParameterEncoder.Encode(commit));

      // The in-memory dispatcher takes arguments positionally, so this order follows the
      // operation's parameter order.
      List<object> arguments = new List<object>();
      arguments.Add(agentId);
      arguments.Add(jobId);
      arguments.Add(sessionId);
      arguments.Add(parentSessionId);
      arguments.Add(commit);

      if (this.DoInMemoryCalls)
      {
        var logger = Replay.Profiling.WebPerformanceLogger.Current;
        // A unique GUID tag is created only for the real logger implementation; any other logger
        // gets an empty tag.
        var tag = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
        logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndRecoveryPointMetadataReplicationSession()");
        {
          var task = 
            this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationCommunication", "EndRecoveryPointMetadataReplicationSession", arguments);
            // EndMark runs on any completion, including faults. The original task is returned
            // rather than the continuation, so callers see its result and exceptions.
            task.ContinueWith(t => logger.EndMark(tag));
            return task;
        }
      }

      var logger_1 = Replay.Profiling.WebPerformanceLogger.Current;
      var logTag_1 = logger_1 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
      logger_1.StartMark(logTag_1, "WCF", "Replay.Core.Contracts.Replication.IReplicationCommunication.EndRecoveryPointMetadataReplicationSession()");
      {
        var task = 
          this.StartExecuteServiceCall(template.BindByName(this.Uri, nvc), "DELETE");
          task.ContinueWith(t => logger_1.EndMark(logTag_1));
          return task;
      }
    }
  }
}
