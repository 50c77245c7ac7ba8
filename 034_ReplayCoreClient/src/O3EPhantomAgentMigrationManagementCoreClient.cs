/*
 * Exposes the agent migration service's configure and continue operations, each in a blocking form
 * and a Task-returning form. Every operation reads the DoInMemoryCalls flag set in the
 * constructor. It then either dispatches in process by interface and method name with an argument
 * list, or binds a URI template against the service base Uri and sends an HTTP POST through the
 * ClientBase helpers. Each call sits between a performance StartMark and EndMark that share one
 * marker tag: blocking calls close the mark directly, and Start variants close it in a task
 * continuation.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

using Replay.Core.Contracts.O3E.Phantom.Migration;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// O3EPhantomAgentMigrationManagementCoreClient
    /// </summary>
    public class O3EPhantomAgentMigrationManagementCoreClient : ClientBase, IO3EPhantomAgentMigrationManagementCoreClient
    {
        /// <summary>
        /// Constructor to avoid direct access to instances.
        /// </summary>
        /// <param name="clientProxy">Client Proxy</param>
        /// <param name="uri">URL of the service.</param>
        /// <param name="doInMemoryCalls">True if service runs in the same app domain.</param>
        /// <param name="includeTimestampIntoRequest">True if request should include timestamp</param>
        internal O3EPhantomAgentMigrationManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "o3ePhantomAgentMigrationManagement/"))
        {
            // Both flags are stored once here and read on every call. DoInMemoryCalls picks the
            // dispatch path for each operation, and the base class consumes
            // IncludeTimestampIntoRequest.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Reset the connection.
        /// </summary>
        public void ResetConnection()
        {
            // Passes the already combined service Uri, so the reset targets the same endpoint that
            // the operations bind their templates against.
            ResetConnection(Uri);
        }

        /// <summary>
        /// Configure O3E Phantom Agent Migration
        /// </summary>
        /// <param name="migrationParameters">Parameters for the agent migration</param>
        /// <returns>Job result meta information</returns>
        public ConfigureAgentMigrationResponse ConfigureAgentMigration(AgentMigrationParameters migrationParameters)
        {
            // The uri template
            var uriTemplate = new UriTemplate("migration");
            // Template parameters
            var templateParameters = new NameValueCollection();
            // The argument list is used only by the in-memory path, and its order must match the
            // service method's parameters. The HTTP path sends migrationParameters as the request
            // body instead, and binds no template parameters because "migration" has no
            // placeholders.
            var arguments = new List<object> {migrationParameters};

            // When true, the request never goes through HTTP. The service method is located by its
            // fully qualified interface name and method name strings, so a renamed contract method
            // must be renamed in these strings too.
            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var uniqueId = string.Empty;
                // A fresh GUID tag is made only for the WebPerformanceLoggerImplementation logger;
                // any other logger gets an empty tag. The same value must reach both StartMark and
                // EndMark so the two calls pair up.
                if (logger is WebPerformanceLoggerImplementation)
                {
                    uniqueId = Guid.NewGuid().ToString();
                }
                logger.StartMark(uniqueId, "WCF", "Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement.ConfigureAgentMigration()");
                // Returns the service's response object unchanged. EndMark runs only after this
                // call returns.
                var serviceResult = ExecuteInMemoryServiceCall<ConfigureAgentMigrationResponse>("Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement", "ConfigureAgentMigration", arguments);
                logger.EndMark(uniqueId);
                return serviceResult;
            }
            {
                var logger = WebPerformanceLogger.Current;
                var uniqueId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(uniqueId, "WCF", "Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement.ConfigureAgentMigration()");

                // With a service Uri ending in "o3ePhantomAgentMigrationManagement/", binding
                // "migration" yields ".../o3ePhantomAgentMigrationManagement/migration". The
                // parameters are posted as the body and the response is deserialized as
                // ConfigureAgentMigrationResponse.
                var serviceResult = ExecuteServiceCall<ConfigureAgentMigrationResponse, AgentMigrationParameters>(uriTemplate.BindByName(Uri, templateParameters), migrationParameters, "POST");
                logger.EndMark(uniqueId);


                return serviceResult; }
        }

        /// <summary>
        /// Start: Configure O3E Phantom Agent Migration
        /// </summary>
        /// <param name="migrationParameters">Parameters for the agent migration</param>
        ///  <returns>Task object, that a client can wait for.</returns>
        public Task<ConfigureAgentMigrationResponse> StartConfigureAgentMigration(AgentMigrationParameters migrationParameters)
        {
            // The uri template
            var uriTemplate = new UriTemplate("migration");
            // Template parameters
            var templateParameters = new NameValueCollection();
            var arguments = new List<object> {migrationParameters};

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // The logger and tag are captured in locals because the continuation that closes
                // the mark runs later, possibly on another thread.
                var performanceMarkerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                
                performanceLogger.StartMark(performanceMarkerTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement.ConfigureAgentMigration()");
                {

                    var task = StartExecuteInMemoryServiceCall<ConfigureAgentMigrationResponse>("Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement",
                        "ConfigureAgentMigration", arguments);

                    // A default ContinueWith runs whether the task succeeds, faults or is
                    // cancelled, so the mark is always closed once the call finishes. The
                    // continuation task is discarded, so awaiting the returned task does not wait
                    // for EndMark.
                    task.ContinueWith(t => performanceLogger.EndMark(performanceMarkerTag));
                    return task;
                }
            }
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var performanceMarkerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceMarkerTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement.ConfigureAgentMigration()");

                // This uses the same URI, body and verb as the blocking ConfigureAgentMigration,
                // but returns at once with a task for the response.
                var task = StartExecuteServiceCall<ConfigureAgentMigrationResponse, AgentMigrationParameters>(uriTemplate.BindByName(Uri, templateParameters), migrationParameters,
                    "POST");
                task.ContinueWith(t => performanceLogger.EndMark(performanceMarkerTag));
                return task;
            }
        }

        /// <summary>
        /// Continue the agent migration.
        /// </summary>
        /// <param name="jobId">The jobID of the background job.</param>
        public void ContinueAgentMigration(string jobId)
        {
            // The uri template
            var uriTemplate = new UriTemplate("migration/{jobId}");
            // Template parameters
            var templateParameters = new NameValueCollection {{"jobId", ParameterEncoder.Encode(jobId)}};
            // The raw jobId goes to the in-memory call. The HTTP path uses the encoded value from
            // ParameterEncoder, so reserved characters in an id cannot break the
            // "migration/{jobId}" path.
            var arguments = new List<object> {jobId};

            if (DoInMemoryCalls)
            {
                var logger = WebPerformanceLogger.Current;
                var uniqueId = string.Empty;
                if (logger is WebPerformanceLoggerImplementation)
                {
                    uniqueId = Guid.NewGuid().ToString();
                }
                logger.StartMark(uniqueId, "WCF", "Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement.ContinueAgentMigration()");
                // Uses the non-generic in-memory overload because the operation returns nothing.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement", "ContinueAgentMigration", arguments);
                logger.EndMark(uniqueId);
                return;
            }
            {
                var logger = WebPerformanceLogger.Current;
                var uniqueId = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                logger.StartMark(uniqueId, "WCF", "Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement.ContinueAgentMigration()");

                // The job id travels only in the path, so this POST has no body. For example,
                // jobId "42" posts to ".../o3ePhantomAgentMigrationManagement/migration/42".
                ExecuteServiceCall(uriTemplate.BindByName(Uri, templateParameters), "POST");
                logger.EndMark(uniqueId);
                return; }
        }

        /// <summary>
        /// Start: Continue the agent migration.
        /// </summary>
        /// <param name="jobId">The jobID of the background job.</param>
        ///  <returns>Task object, that a client can wait for.</returns>
        public Task StartContinueAgentMigration(string jobId)
        {
            // The uri template
            var uriTemplate = new UriTemplate("migration/{jobId}");
            // Template parameters
            var templateParameters = new NameValueCollection {{"jobId", ParameterEncoder.Encode(jobId)}};
            var arguments = new List<object> {jobId};

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var performanceMarkerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                
                performanceLogger.StartMark(performanceMarkerTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement.ContinueAgentMigration()");
                {

                    // Returns a plain Task with no result, which completes when the in-process
                    // ContinueAgentMigration finishes.
                    var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement",
                        "ContinueAgentMigration", arguments);

                    task.ContinueWith(t => performanceLogger.EndMark(performanceMarkerTag));
                    return task;
                }
            }
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var performanceMarkerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceMarkerTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.Migration.IO3EPhantomAgentMigrationManagement.ContinueAgentMigration()");

                // This sends the same bodyless POST to "migration/{jobId}" as the blocking
                // variant. The mark label matches ContinueAgentMigration, so timings from both
                // forms are grouped under one name.
                var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateParameters), "POST");
                task.ContinueWith(t => performanceLogger.EndMark(performanceMarkerTag));
                return task;
            }
        }
    }
}
