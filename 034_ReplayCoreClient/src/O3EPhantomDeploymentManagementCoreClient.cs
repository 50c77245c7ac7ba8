/*
 * Gives callers a typed client for the deployment-management service, with a blocking method and a
 * Start-prefixed, Task-returning method for each operation of the IO3EPhantomDeploymentManagement
 * contract. Each method first builds its input in two forms: encoded path values for a route
 * template under the service base URI, and a positional list of the raw arguments. The
 * DoInMemoryCalls flag, set once in the constructor, then picks one of two paths. One is an
 * in-process dispatch by contract and operation name; the other is an HTTP POST through the base
 * class. Both paths are wrapped in a profiling mark keyed per call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

using WCFClientBase;

using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment;
using Replay.Profiling;

namespace Replay.Core.Client
{

    //
    // Generated Service Client OperationContract Method Wrappers
    //

    public class O3EPhantomDeploymentManagementCoreClient : ClientBase, IO3EPhantomDeploymentManagementCoreClient
    {
        internal O3EPhantomDeploymentManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
          : base(clientProxy, new Uri(uri, "o3ePhantomDeploymentManagement/"))
        {
            // Every operation reads this on each call to choose its branch. It is set here and
            // never changed by this class, so one instance keeps the same transport for its whole
            // life.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Passes this.Uri, the same address the operations bind their route templates against, to
        /// the base-class overload, so the reset targets the connection these calls use.
        /// </summary>
        public void ResetConnection()
        {
            ResetConnection(this.Uri);
        }

        /// <summary>
        /// Asks for the repository service state of one host and returns it as a
        /// TargetMachineState. The host name is the only input and fills a single path segment. The
        /// method blocks until the chosen path returns.
        /// </summary>
        public TargetMachineState CheckRepositoryServiceState(string host)
        {
            // The encoded host fills {host}: for a host whose encoded form is srv01, the bound
            // address ends ".../o3ePhantomDeploymentManagement/repostate/srv01". Every {name} in a
            // template needs a matching key in uriParams for BindByName to succeed.
            var uriTemplate = new UriTemplate("repostate/{host}");
            var uriParams = new NameValueCollection();
            // The URI gets the encoded host while the arguments list keeps the raw string, so the
            // two transports receive the value in different forms. A change to the encoding
            // affects only the HTTP route.
            uriParams.Add("host", ParameterEncoder.Encode(host));
            // Holds a single entry because the operation takes only the host.
            var arguments = new List<object>();
            arguments.Add(host);

            // The branch is chosen per call from the constructor flag. Both branches open and
            // close the same profiling label and differ only in how the operation is reached.
            if (this.DoInMemoryCalls)
            {
                // Current is read once into a local, so StartMark and EndMark reach the same
                // logger instance even if Current changes while the call runs.
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                // A fresh GUID keys the mark only when the logger is the concrete
                // WebPerformanceLoggerImplementation. Any other logger gets an empty key, so every
                // mark opened here through such a logger uses that same key.
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // The label is the full contract interface name plus the operation name. It is
                // identical in both branches, so timings group by operation whatever the
                // transport.
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.CheckRepositoryServiceState()");
                // In-memory calls skip the URI. The operation is found by contract name and method
                // name, and its arguments by position in arguments. Entries must therefore keep
                // the parameter order of the contract method.
                TargetMachineState result = ExecuteInMemoryServiceCall<TargetMachineState>("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "CheckRepositoryServiceState", arguments);
                // Reached only if the call returns normally; an exception from the dispatch leaves
                // the method before this line runs.
                profilingLogger.EndMark(profilingKey);
                return result;
            }
            else
            {
                // The profiling setup matches the in-memory branch. With the concrete logger the
                // key is new on every call, so two concurrent calls on one client get separate
                // marks.
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.CheckRepositoryServiceState()");
                // Over HTTP the host travels only in the bound URI and the POST has no body. The
                // arguments list is built but used only by the in-memory branch.
                TargetMachineState result = ExecuteServiceCall<TargetMachineState>(uriTemplate.BindByName(this.Uri, uriParams), "POST");
                profilingLogger.EndMark(profilingKey);
                return result;
            }
        }

        /// <summary>
        /// Non-blocking twin of CheckRepositoryServiceState. It builds the same route and arguments
        /// and returns the service task as soon as the call has started. The result type and any
        /// failure are those of that task.
        /// </summary>
        public Task<TargetMachineState> StartCheckRepositoryServiceState(string host)
        {
            var uriTemplate = new UriTemplate("repostate/{host}");
            var uriParams = new NameValueCollection();
            uriParams.Add("host", ParameterEncoder.Encode(host));
            var arguments = new List<object>();
            arguments.Add(host);

            // As in the blocking form, the constructor flag picks the branch. Each branch returns
            // its task right after starting it and does not wait for it.
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.CheckRepositoryServiceState()");

                // The task from the base call is handed back unchanged. Callers therefore see the
                // service's own result, fault or cancellation, not the outcome of the continuation
                // attached below.
                Task<TargetMachineState> profilingTask = StartExecuteInMemoryServiceCall<TargetMachineState>("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "CheckRepositoryServiceState", arguments);
                // ContinueWith without options runs after success, fault or cancellation alike, so
                // the mark ends however the call finishes. The lambda captures the local logger
                // and key and closes the mark opened above. It may run after the caller has
                // already resumed from the returned task.
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.CheckRepositoryServiceState()");

                // Encoding and BindByName run before the task is started. A failure there throws
                // from this method itself, while a failure of the POST shows up in the returned
                // task.
                Task<TargetMachineState> profilingTask = StartExecuteServiceCall<TargetMachineState>(uriTemplate.BindByName(this.Uri, uriParams), "POST");
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
        }

        /// <summary>
        /// Fetches a TargetMachineInfo for a session. The session id is the only input: over HTTP
        /// it fills one path segment, and in memory it is the single positional argument.
        /// </summary>
        public TargetMachineInfo GetServiceState(string sessionId)
        {
            // For an encoded id abc, the bound address ends
            // ".../o3ePhantomDeploymentManagement/serviceState/abc"; the segment keeps this exact
            // casing.
            var uriTemplate = new UriTemplate("serviceState/{sessionId}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            var arguments = new List<object>();
            arguments.Add(sessionId);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.GetServiceState()");
                TargetMachineInfo result = ExecuteInMemoryServiceCall<TargetMachineInfo>("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "GetServiceState", arguments);
                // As in the other blocking methods, this mark is ended only when the call returns
                // without throwing.
                profilingLogger.EndMark(profilingKey);
                return result;
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.GetServiceState()");
                TargetMachineInfo result = ExecuteServiceCall<TargetMachineInfo>(uriTemplate.BindByName(this.Uri, uriParams), "POST");
                profilingLogger.EndMark(profilingKey);
                return result;
            }
        }

        /// <summary>
        /// Task form of GetServiceState with the same route and arguments. Exceptions from encoding
        /// or binding surface synchronously; those from the call surface through the task.
        /// </summary>
        public Task<TargetMachineInfo> StartGetServiceState(string sessionId)
        {
            var uriTemplate = new UriTemplate("serviceState/{sessionId}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            var arguments = new List<object>();
            arguments.Add(sessionId);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.GetServiceState()");

                Task<TargetMachineInfo> profilingTask = StartExecuteInMemoryServiceCall<TargetMachineInfo>("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "GetServiceState", arguments);
                // The mark ends whatever state the call finishes in. The returned task is the
                // service task, not this continuation.
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.GetServiceState()");

                Task<TargetMachineInfo> profilingTask = StartExecuteServiceCall<TargetMachineInfo>(uriTemplate.BindByName(this.Uri, uriParams), "POST");
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
        }

        /// <summary>
        /// Runs the destination validation for a session and repository path and returns nothing,
        /// so a problem can only show up as an exception. The three inputs are split by transport.
        /// Over HTTP, two go in the path and the options object goes in the request body. In
        /// memory, all three are passed in order.
        /// </summary>
        public void ValidateO3EDeploymentDestinations(string sessionId, string repositoryPath, DeploymentOptionalParameters deploymentOptionalParameters)
        {
            // For encoded values s1 and repo, the bound address ends
            // ".../validateO3EDeploymentDestinations/s1/repo"; the whole repositoryPath occupies
            // one path segment.
            var uriTemplate = new UriTemplate("validateO3EDeploymentDestinations/{sessionId}/{repositoryPath}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("repositoryPath", ParameterEncoder.Encode(repositoryPath));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(repositoryPath);
            // The options object is the third positional argument. Over HTTP it is not part of the
            // URI but is passed as the POST body.
            arguments.Add(deploymentOptionalParameters);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.ValidateO3EDeploymentDestinations()");
                // The non-generic overload reads no result back from the in-memory operation.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "ValidateO3EDeploymentDestinations", arguments);
                profilingLogger.EndMark(profilingKey);
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.ValidateO3EDeploymentDestinations()");
                // The type argument is the body's type, inferred from
                // deploymentOptionalParameters. The options go as the body, the two encoded values
                // go in the URI, and no result is taken from the call.
                ExecuteServiceCall<DeploymentOptionalParameters>(uriTemplate.BindByName(this.Uri, uriParams), deploymentOptionalParameters, "POST");
                profilingLogger.EndMark(profilingKey);
            }
        }

        /// <summary>
        /// Task form of ValidateO3EDeploymentDestinations. The returned Task carries no value, only
        /// the completion or failure of the validation.
        /// </summary>
        public Task StartValidateO3EDeploymentDestinations(string sessionId, string repositoryPath, DeploymentOptionalParameters deploymentOptionalParameters)
        {
            var uriTemplate = new UriTemplate("validateO3EDeploymentDestinations/{sessionId}/{repositoryPath}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("repositoryPath", ParameterEncoder.Encode(repositoryPath));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(repositoryPath);
            arguments.Add(deploymentOptionalParameters);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.ValidateO3EDeploymentDestinations()");

                // Non-generic start call, matching the blocking method, which reads no result
                // either.
                Task profilingTask = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "ValidateO3EDeploymentDestinations", arguments);
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.ValidateO3EDeploymentDestinations()");

                // The options object is passed to the base class as the POST body, while the two
                // path values travel in the URI.
                Task profilingTask = StartExecuteServiceCall<DeploymentOptionalParameters>(uriTemplate.BindByName(this.Uri, uriParams), deploymentOptionalParameters, "POST");
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
        }

        /// <summary>
        /// Triggers the repository drive performance test for a session and blocks until the call
        /// returns. It has the same three-input shape as ValidateO3EDeploymentDestinations and
        /// differs only in route and operation name.
        /// </summary>
        public void TestRepositoryDrivesPerformance(string sessionId, string repositoryPath, DeploymentOptionalParameters deploymentOptionalParameters)
        {
            // This route begins with testRepositoryDrivesPerformance, while
            // StartRepositoryDrivesPerformanceTest below uses
            // startRepositoryDrivesPerformanceTest. They are distinct operations with distinct
            // routes and contract names.
            var uriTemplate = new UriTemplate("testRepositoryDrivesPerformance/{sessionId}/{repositoryPath}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("repositoryPath", ParameterEncoder.Encode(repositoryPath));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(repositoryPath);
            arguments.Add(deploymentOptionalParameters);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.TestRepositoryDrivesPerformance()");
                // The in-memory lookup uses the operation name, not the route. Changing the route
                // string therefore leaves this path unaffected, and changing the operation name
                // leaves the HTTP path unaffected.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "TestRepositoryDrivesPerformance", arguments);
                profilingLogger.EndMark(profilingKey);
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.TestRepositoryDrivesPerformance()");
                ExecuteServiceCall<DeploymentOptionalParameters>(uriTemplate.BindByName(this.Uri, uriParams), deploymentOptionalParameters, "POST");
                profilingLogger.EndMark(profilingKey);
            }
        }

        /// <summary>
        /// Task form of TestRepositoryDrivesPerformance, with the same route, path values and body.
        /// </summary>
        public Task StartTestRepositoryDrivesPerformance(string sessionId, string repositoryPath, DeploymentOptionalParameters deploymentOptionalParameters)
        {
            var uriTemplate = new UriTemplate("testRepositoryDrivesPerformance/{sessionId}/{repositoryPath}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("repositoryPath", ParameterEncoder.Encode(repositoryPath));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(repositoryPath);
            arguments.Add(deploymentOptionalParameters);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.TestRepositoryDrivesPerformance()");

                Task profilingTask = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "TestRepositoryDrivesPerformance", arguments);
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.TestRepositoryDrivesPerformance()");

                Task profilingTask = StartExecuteServiceCall<DeploymentOptionalParameters>(uriTemplate.BindByName(this.Uri, uriParams), deploymentOptionalParameters, "POST");
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
        }

        /// <summary>
        /// Blocking call to the operation named StartRepositoryDrivesPerformanceTest. Despite the
        /// leading Start in its name, it returns void and waits for the call, unlike the
        /// Task-returning Start methods in this class.
        /// </summary>
        public void StartRepositoryDrivesPerformanceTest(string sessionId, string repositoryPath, DeploymentOptionalParameters deploymentOptionalParameters)
        {
            // For encoded values s1 and repo, the bound address ends
            // ".../startRepositoryDrivesPerformanceTest/s1/repo".
            var uriTemplate = new UriTemplate("startRepositoryDrivesPerformanceTest/{sessionId}/{repositoryPath}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("repositoryPath", ParameterEncoder.Encode(repositoryPath));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(repositoryPath);
            arguments.Add(deploymentOptionalParameters);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.StartRepositoryDrivesPerformanceTest()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "StartRepositoryDrivesPerformanceTest", arguments);
                profilingLogger.EndMark(profilingKey);
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.StartRepositoryDrivesPerformanceTest()");
                ExecuteServiceCall<DeploymentOptionalParameters>(uriTemplate.BindByName(this.Uri, uriParams), deploymentOptionalParameters, "POST");
                profilingLogger.EndMark(profilingKey);
            }
        }

        /// <summary>
        /// Task form of StartRepositoryDrivesPerformanceTest. The class puts Start before each
        /// operation name for its asynchronous twin, which gives the doubled Start here. It binds
        /// the same route and sends the same body.
        /// </summary>
        public Task StartStartRepositoryDrivesPerformanceTest(string sessionId, string repositoryPath, DeploymentOptionalParameters deploymentOptionalParameters)
        {
            var uriTemplate = new UriTemplate("startRepositoryDrivesPerformanceTest/{sessionId}/{repositoryPath}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("repositoryPath", ParameterEncoder.Encode(repositoryPath));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(repositoryPath);
            arguments.Add(deploymentOptionalParameters);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.StartRepositoryDrivesPerformanceTest()");

                Task profilingTask = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "StartRepositoryDrivesPerformanceTest", arguments);
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.StartRepositoryDrivesPerformanceTest()");

                Task profilingTask = StartExecuteServiceCall<DeploymentOptionalParameters>(uriTemplate.BindByName(this.Uri, uriParams), deploymentOptionalParameters, "POST");
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
        }

        /// <summary>
        /// Sets up a deployment session. reinstallRequired and changeLoginCredentialsRequired are
        /// strings, each filling its own path segment. credentials never appear in the URI: they go
        /// in the POST body, or as the fourth positional argument in memory.
        /// </summary>
        public void InitializeDeploymentSession(string sessionId, string reinstallRequired, string changeLoginCredentialsRequired, O3ECredentials credentials)
        {
            // For encoded values s1, a and b, the bound address ends
            // ".../initializeDeploySession/s1/a/b". The route says initializeDeploySession while
            // the operation name is InitializeDeploymentSession.
            var uriTemplate = new UriTemplate("initializeDeploySession/{sessionId}/{reinstallRequired}/{changeLoginCredentialsRequired}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("reinstallRequired", ParameterEncoder.Encode(reinstallRequired));
            uriParams.Add("changeLoginCredentialsRequired", ParameterEncoder.Encode(changeLoginCredentialsRequired));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(reinstallRequired);
            arguments.Add(changeLoginCredentialsRequired);
            // credentials go last so the list follows the method's parameter order: sessionId,
            // reinstallRequired, changeLoginCredentialsRequired, credentials.
            arguments.Add(credentials);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.InitializeDeploymentSession()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "InitializeDeploymentSession", arguments);
                profilingLogger.EndMark(profilingKey);
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.InitializeDeploymentSession()");
                // O3ECredentials is the body type, and only this object goes in the request body.
                // The two flag strings reach the service only through the path.
                ExecuteServiceCall<O3ECredentials>(uriTemplate.BindByName(this.Uri, uriParams), credentials, "POST");
                profilingLogger.EndMark(profilingKey);
            }
        }

        /// <summary>
        /// Task form of InitializeDeploymentSession, with the same three path values and
        /// credentials body. The task completes with no value.
        /// </summary>
        public Task StartInitializeDeploymentSession(string sessionId, string reinstallRequired, string changeLoginCredentialsRequired, O3ECredentials credentials)
        {
            var uriTemplate = new UriTemplate("initializeDeploySession/{sessionId}/{reinstallRequired}/{changeLoginCredentialsRequired}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("reinstallRequired", ParameterEncoder.Encode(reinstallRequired));
            uriParams.Add("changeLoginCredentialsRequired", ParameterEncoder.Encode(changeLoginCredentialsRequired));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(reinstallRequired);
            arguments.Add(changeLoginCredentialsRequired);
            arguments.Add(credentials);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.InitializeDeploymentSession()");

                Task profilingTask = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "InitializeDeploymentSession", arguments);
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.InitializeDeploymentSession()");

                Task profilingTask = StartExecuteServiceCall<O3ECredentials>(uriTemplate.BindByName(this.Uri, uriParams), credentials, "POST");
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
        }

        /// <summary>
        /// Prepares an upgrade session for one server. Both inputs are path values and nothing
        /// travels in a body: over HTTP the POST carries only the URI, and in memory the two raw
        /// strings are passed.
        /// </summary>
        public void InitializeUpgradeSession(string sessionId, string serverId)
        {
            // Shares the initializeDeploySession prefix with InitializeDeploymentSession. This
            // template has two variables after the prefix where that one has three, so for encoded
            // s1 and srv the address ends ".../initializeDeploySession/s1/srv".
            var uriTemplate = new UriTemplate("initializeDeploySession/{sessionId}/{serverId}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("serverId", ParameterEncoder.Encode(serverId));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(serverId);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.InitializeUpgradeSession()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "InitializeUpgradeSession", arguments);
                profilingLogger.EndMark(profilingKey);
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.InitializeUpgradeSession()");
                // Overload with no body and no result: only the bound URI and the method name
                // reach the base class.
                ExecuteServiceCall(uriTemplate.BindByName(this.Uri, uriParams), "POST");
                profilingLogger.EndMark(profilingKey);
            }
        }

        /// <summary>
        /// Task form of InitializeUpgradeSession, with the same two-segment route and no body.
        /// </summary>
        public Task StartInitializeUpgradeSession(string sessionId, string serverId)
        {
            var uriTemplate = new UriTemplate("initializeDeploySession/{sessionId}/{serverId}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("serverId", ParameterEncoder.Encode(serverId));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(serverId);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.InitializeUpgradeSession()");

                Task profilingTask = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "InitializeUpgradeSession", arguments);
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.InitializeUpgradeSession()");

                // Start overload with no body. The returned Task completes when the POST does and
                // carries no value.
                Task profilingTask = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, uriParams), "POST");
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
        }

        /// <summary>
        /// Launches the upgrade of one server within a session and blocks until the call returns.
        /// Its inputs and transport shape match InitializeUpgradeSession; only the route and
        /// operation name change.
        /// </summary>
        public void UpgradeServer(string sessionId, string serverId)
        {
            // The route says launchUpgradeSession while the in-memory path looks up UpgradeServer.
            // These names are independent, so each has to match its own service side separately.
            var uriTemplate = new UriTemplate("launchUpgradeSession/{sessionId}/{serverId}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("serverId", ParameterEncoder.Encode(serverId));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(serverId);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.UpgradeServer()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "UpgradeServer", arguments);
                profilingLogger.EndMark(profilingKey);
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.UpgradeServer()");
                ExecuteServiceCall(uriTemplate.BindByName(this.Uri, uriParams), "POST");
                profilingLogger.EndMark(profilingKey);
            }
        }

        /// <summary>
        /// Task form of UpgradeServer. As elsewhere, the profiling continuation is attached to the
        /// returned task but is not what the caller receives.
        /// </summary>
        public Task StartUpgradeServer(string sessionId, string serverId)
        {
            var uriTemplate = new UriTemplate("launchUpgradeSession/{sessionId}/{serverId}");
            var uriParams = new NameValueCollection();
            uriParams.Add("sessionId", ParameterEncoder.Encode(sessionId));
            uriParams.Add("serverId", ParameterEncoder.Encode(serverId));
            var arguments = new List<object>();
            arguments.Add(sessionId);
            arguments.Add(serverId);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.UpgradeServer()");

                Task profilingTask = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement", "UpgradeServer", arguments);
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
            else
            {
                WebPerformanceLogger profilingLogger = WebPerformanceLogger.Current;
                string profilingKey = (profilingLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                profilingLogger.StartMark(profilingKey, "WCF", "Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment.IO3EPhantomDeploymentManagement.UpgradeServer()");

                // Encoding and binding above run before this start call. A bad value throws from
                // the method itself, while a failed POST faults the returned task.
                Task profilingTask = StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, uriParams), "POST");
                profilingTask.ContinueWith(t => { profilingLogger.EndMark(profilingKey); });
                return profilingTask;
            }
        }
    }
}
