/*
 * Exposes the Ftbu appliance management operations as client methods. Each operation comes in a
 * blocking form and a Task-returning "Start" form, and read-only operations also have ETag-aware
 * "Cached" forms. Every call picks one of two transports. If DoInMemoryCalls is set, the contract
 * interface name, method name and an ordered argument list go to the base class's in-memory
 * dispatcher. Otherwise a route under the FtbuAppliance/ address is built and sent over HTTP with
 * a fixed verb. All calls, on either transport, are wrapped in a StartMark/EndMark pair on the
 * current WebPerformanceLogger, tagged "WCF" with the contract method's full name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.Concurrent;
using System.Diagnostics.Contracts;
using System.Threading.Tasks;

using Replay.Core.Contracts.Appliance;
using Replay.Core.Contracts.Replication.Pairing;
using Replay.Core.Contracts;
using Replay.Core.Contracts.Appliance.Ftbu;
using Replay.Core.Contracts.Export;




namespace Replay.Core.Client
{
    /// <summary>
    /// Holds no state of its own beyond what the constructor passes to the base client. Every
    /// method builds its UriTemplate, query collection and argument list fresh per call, so calls
    /// do not share mutable data through this class.
    /// </summary>
    public class FtbuApplianceManagementCoreClient : WCFClientBase.ClientBase, IFtbuApplianceManagementCoreClient
    {
        /// <summary>
        /// Only code inside this assembly can construct the client. The base address is resolved
        /// with standard relative-URI rules. A base path ending in "core/" becomes
        /// "core/FtbuAppliance/", while one ending in "core" without a slash has that last segment
        /// replaced. The trailing slash on "FtbuAppliance/" is what lets each method's route be
        /// appended beneath it, rather than replacing it.
        /// </summary>
        internal FtbuApplianceManagementCoreClient(WCFClientBase.IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "FtbuAppliance/"))
        {
            // This flag is read at the start of nearly every non-cached method to choose between
            // in-process dispatch and an HTTP request. The Cached variants never consult it.
            DoInMemoryCalls = doInMemoryCalls;
            // Stored on the base client for its request pipeline; no method shown here reads it
            // directly.
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }


        /// <summary>
        /// Rebuilds the underlying connection for this client's own address, which already includes
        /// the FtbuAppliance/ suffix added in the constructor.
        /// </summary>
        public void ResetConnection()
        {
            // Passes the resolved service Uri rather than the original base address, so the reset
            // targets the same endpoint the other methods call.
            this.ResetConnection(Uri);
        }


        ////////////////////////////////////////////////////////////
        // METHOD GetFtbuConfiguration
        ////////////////////////////////////////////////////////////
        public FtbuConfiguration GetFtbuConfiguration()
        {
            // The route segment is relative to the FtbuAppliance/ address and has no template
            // variables. Binding it therefore just appends "GetFtbuConfiguration" to the path.
            System.UriTemplate uriTemplate = new UriTemplate("GetFtbuConfiguration");
            // Stays empty because the route has no {placeholders}. BindByName has nothing to
            // substitute.
            var queryStrings = new NameValueCollection();
            // Only the in-memory branch reads this list; the HTTP branch sends no arguments for
            // this operation. Here it stays empty because the contract method takes none.
            List<object> parameterList = new List<object>();
            // When set, the call never touches the network, and the HTTP code below is unreachable
            // for this invocation because the branch returns from inside its try.
            if(this.DoInMemoryCalls)
            {
                // The logger is fetched per call from the static Current property, so whichever
                // logger is current at call time receives both the start and the end mark.
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                // A fresh GUID is generated only when the current logger is of type
                // WebPerformanceLoggerImplementation; any other logger receives an empty tag. The
                // same tag value must reach both StartMark and EndMark, which is why it is
                // captured in a local.
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The third argument names the contract operation in fully qualified form with
                // trailing parentheses. If the contract method is renamed, this literal has to
                // change with it, or profiling output will show the old name.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuConfiguration()");
                // The try/finally ensures EndMark runs when the dispatch throws as well as when it
                // returns, so a failing call still closes its mark.
                try
                {
                    // Dispatch is by string: the interface's full name and the method name must
                    // match the in-process contract exactly. The compiler does not check these
                    // literals, so a rename of the contract method breaks only this path, at run
                    // time.
                    return this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "GetFtbuConfiguration", parameterList);
                }
                finally
                {
                    // Runs after the return value has been computed but before control leaves the
                    // method. The measured span therefore covers the complete in-memory call.
                    performanceLogger.EndMark(tag);
                }
            }
            // Reached only when DoInMemoryCalls is false. The locals are named differently from
            // the in-memory branch but play the same roles: logger instance and mark tag.
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuConfiguration()");
            try
            {
                // For GET calls, the generic argument of ExecuteServiceCall is the response type
                // the body is deserialised into. With empty queryStrings the bound address ends in
                // "FtbuAppliance/GetFtbuConfiguration".
                return this.ExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration>(uriTemplate.BindByName(Uri, queryStrings), "GET");
            }
            finally
            {
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// This is the asynchronous twin of GetFtbuConfiguration and uses the same route and
        /// contract name. The mark is started before the task is created, so the measured span
        /// includes any work the base does while starting the call. The mark is ended in a
        /// continuation rather than a finally block.
        /// </summary>
        public Task<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration> StartGetFtbuConfiguration()
        {
            System.UriTemplate uriTemplate = new UriTemplate("GetFtbuConfiguration");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuConfiguration()");
                // The parameterless in-memory dispatcher is used here, and its generic argument is
                // the result type the returned task produces.
                Task<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration> task = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "GetFtbuConfiguration", parameterList);
                // ContinueWith without options runs the lambda whether the task completes, faults
                // or is cancelled, so every outcome closes the mark. The continuation's own task
                // is discarded.
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                // The original task is returned, not the continuation. Callers observe the service
                // result or exception directly, and their own continuation may run before or after
                // EndMark.
                return task;
            }
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuConfiguration()");
            // This is the HTTP twin of the in-memory start above. The same GET route and result
            // type are used, and the mark is closed by the continuation registered next.
            Task<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration> task2 = base.StartExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration>(uriTemplate.BindByName(Uri, queryStrings), "GET");
            task2.ContinueWith(t =>
                              {
                                  logger.EndMark(id);
                              });
            return task2;
        }
        /// <summary>
        /// This variant always goes over HTTP, even when DoInMemoryCalls is true, because there is
        /// no in-memory branch. The caller's last known ETag is passed to the base overload. That
        /// overload returns a CachedResponse wrapper around the configuration instead of the bare
        /// value.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration> CachedGetFtbuConfiguration(string knownETag)
        {
            System.UriTemplate uriTemplate = new UriTemplate("GetFtbuConfiguration");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuConfiguration()");
            try
            {
                // This is the three-argument GET overload: the bound address, the verb, and the
                // ETag string. The generic argument is still the payload type; the wrapper type
                // comes from the overload's signature.
                return base.ExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration>(uriTemplate.BindByName(Uri, queryStrings), "GET", knownETag);
            }
            finally
            {
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// This is the asynchronous form of the cached read and uses the same route and ETag
        /// handling. Like the synchronous cached form, it ignores DoInMemoryCalls and always issues
        /// an HTTP request.
        /// </summary>
        public Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration>> StartCachedGetFtbuConfiguration(string knownETag)
        {
            System.UriTemplate uriTemplate = new UriTemplate("GetFtbuConfiguration");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuConfiguration()");
            // The task's result type is the CachedResponse wrapper, while the generic argument
            // names only the inner payload type.
            Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration>> task = base.StartExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.FtbuConfiguration>(uriTemplate.BindByName(Uri, queryStrings), "GET", knownETag);
            task.ContinueWith(t =>
                              {
                                  performanceLogger.EndMark(tag);
                              });
            return task;
        }


        ////////////////////////////////////////////////////////////
        // METHOD AcceptEula
        ////////////////////////////////////////////////////////////
        public void AcceptEula()
        {
            // The route segment starts with a lowercase letter, unlike the method name
            // "AcceptEula" used for in-memory dispatch. The HTTP route and the in-memory method
            // name are separate strings and must each match their own server-side definition.
            System.UriTemplate uriTemplate = new UriTemplate("acceptEula");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AcceptEula()");
                try
                {
                    // The non-generic in-memory overload is used because the operation returns
                    // nothing. The parameter list is empty.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "AcceptEula", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                // Needed because the method is void. Without this return, control would fall
                // through and the operation would also be sent over HTTP, executing it twice.
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AcceptEula()");
            try
            {
                // This is a body-less PUT. The non-generic ExecuteServiceCall overload takes just
                // the address and the verb, and no response is read back.
                base.ExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "PUT");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// The returned Task carries no result. Both branches register the same kind of EndMark
        /// continuation and return the original task.
        /// </summary>
        public Task StartAcceptEula()
        {
            System.UriTemplate uriTemplate = new UriTemplate("acceptEula");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AcceptEula()");
                // Uses the non-generic StartExecuteInMemoryServiceCall, matching the void contract
                // method. The task's completion, fault or cancellation is what the continuation
                // below reacts to.
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "AcceptEula", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AcceptEula()");
            // This is the asynchronous body-less PUT to "acceptEula". The mark opened on the
            // previous line is closed only when this task finishes.
            Task task2 = base.StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "PUT");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD MarkFtbuConfigured
        ////////////////////////////////////////////////////////////
        public void MarkFtbuConfigured()
        {
            // This is the route for marking Ftbu as configured. Like acceptEula, it is a
            // parameterless command sent as PUT with no body.
            System.UriTemplate uriTemplate = new UriTemplate("markFtbuConfigured");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.MarkFtbuConfigured()");
                try
                {
                    // The in-memory dispatch name is "MarkFtbuConfigured", distinct from the
                    // sibling "MarkFtbuConfiguredInRestoreMode" further down. The two must not be
                    // swapped, because each string selects a different contract method.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "MarkFtbuConfigured", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.MarkFtbuConfigured()");
            try
            {
                // This is a PUT with no payload. Any failure reported by the base call propagates
                // to the caller after the finally block has closed the mark.
                base.ExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "PUT");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// This is the asynchronous form of MarkFtbuConfigured. It uses the same route, verb and
        /// in-memory name, and the profiling mark ends via continuation.
        /// </summary>
        public Task StartMarkFtbuConfigured()
        {
            System.UriTemplate uriTemplate = new UriTemplate("markFtbuConfigured");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.MarkFtbuConfigured()");
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "MarkFtbuConfigured", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.MarkFtbuConfigured()");
            Task task2 = base.StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "PUT");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD EmergencyExitFromFtbu
        ////////////////////////////////////////////////////////////
        public void EmergencyExitFromFtbu()
        {
            // The route for the emergency exit command has no parameters. Its counterpart
            // "disableEmergencyExitFromFtbu" below follows the same shape.
            System.UriTemplate uriTemplate = new UriTemplate("emergencyExitFromFtbu");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.EmergencyExitFromFtbu()");
                try
                {
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "EmergencyExitFromFtbu", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.EmergencyExitFromFtbu()");
            try
            {
                // The emergency exit is sent as a body-less PUT, the same verb used by the other
                // state-changing commands that take no input.
                base.ExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "PUT");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// This is the task-returning form of EmergencyExitFromFtbu. In both branches the EndMark
        /// continuation is attached to the task before the original task is handed back.
        /// </summary>
        public Task StartEmergencyExitFromFtbu()
        {
            System.UriTemplate uriTemplate = new UriTemplate("emergencyExitFromFtbu");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.EmergencyExitFromFtbu()");
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "EmergencyExitFromFtbu", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.EmergencyExitFromFtbu()");
            Task task2 = base.StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "PUT");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD DisableEmergencyExitFromFtbu
        ////////////////////////////////////////////////////////////
        public void DisableEmergencyExitFromFtbu()
        {
            // The route for disabling the emergency exit differs from the enabling route only by
            // its "disable" prefix. Keep the two literal strings distinct when editing.
            System.UriTemplate uriTemplate = new UriTemplate("disableEmergencyExitFromFtbu");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.DisableEmergencyExitFromFtbu()");
                try
                {
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "DisableEmergencyExitFromFtbu", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.DisableEmergencyExitFromFtbu()");
            try
            {
                // Sent as a PUT with no body, so the server receives only the route.
                base.ExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "PUT");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// This is the asynchronous form of DisableEmergencyExitFromFtbu. It uses the same route,
        /// verb and in-memory method name as the blocking form.
        /// </summary>
        public Task StartDisableEmergencyExitFromFtbu()
        {
            System.UriTemplate uriTemplate = new UriTemplate("disableEmergencyExitFromFtbu");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.DisableEmergencyExitFromFtbu()");
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "DisableEmergencyExitFromFtbu", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.DisableEmergencyExitFromFtbu()");
            Task task2 = base.StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "PUT");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD ForceBasicFtbuSetup
        ////////////////////////////////////////////////////////////
        public void ForceBasicFtbuSetup(Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupRequest ftbuSetupRequest)
        {
            // This operation carries a payload, so it is sent as a POST rather than the PUT used
            // by the parameterless commands.
            System.UriTemplate uriTemplate = new UriTemplate("forceBasicFtbuSetup");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            // The request object is the single in-memory argument. Its position must match the
            // contract method's only parameter.
            parameterList.Add(ftbuSetupRequest);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.ForceBasicFtbuSetup()");
                try
                {
                    // The in-memory path receives the request object through the parameter list
                    // rather than as a serialised body.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "ForceBasicFtbuSetup", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.ForceBasicFtbuSetup()");
            try
            {
                // For POST with a body, the generic argument is the request type being serialised,
                // not a response type. This overload is selected by its three arguments: address,
                // body, verb. Nothing is returned.
                base.ExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupRequest>(uriTemplate.BindByName(Uri, queryStrings), ftbuSetupRequest, "POST");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// This is the asynchronous form of ForceBasicFtbuSetup. The same request object is added
        /// to the parameter list for in-memory dispatch and posted as the body for HTTP.
        /// </summary>
        public Task StartForceBasicFtbuSetup(Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupRequest ftbuSetupRequest)
        {
            System.UriTemplate uriTemplate = new UriTemplate("forceBasicFtbuSetup");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            parameterList.Add(ftbuSetupRequest);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.ForceBasicFtbuSetup()");
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "ForceBasicFtbuSetup", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.ForceBasicFtbuSetup()");
            // Returns a plain Task because the POST overload with a body and no result type
            // produces no value. The continuation closes the mark when the task finishes.
            Task task2 = base.StartExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupRequest>(uriTemplate.BindByName(Uri, queryStrings), ftbuSetupRequest, "POST");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD EnableFtbuWeb
        ////////////////////////////////////////////////////////////
        public void EnableFtbuWeb(string physicalPath)
        {
            // Route for enabling the Ftbu web site. The physical path argument is not part of the
            // route; it travels as the request body.
            System.UriTemplate uriTemplate = new UriTemplate("enableFtbuWeb");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            // For in-memory dispatch the path string is the sole argument, matching the contract
            // method's single string parameter.
            parameterList.Add(physicalPath);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.EnableFtbuWeb()");
                try
                {
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "EnableFtbuWeb", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.EnableFtbuWeb()");
            try
            {
                // Posts the path as a string-typed body; here the generic argument string names
                // the body type. No response value is read.
                base.ExecuteServiceCall<string>(uriTemplate.BindByName(Uri, queryStrings), physicalPath, "POST");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// This is the asynchronous form of EnableFtbuWeb. The path goes into the parameter list or
        /// the POST body depending on DoInMemoryCalls.
        /// </summary>
        public Task StartEnableFtbuWeb(string physicalPath)
        {
            System.UriTemplate uriTemplate = new UriTemplate("enableFtbuWeb");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            parameterList.Add(physicalPath);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.EnableFtbuWeb()");
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "EnableFtbuWeb", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.EnableFtbuWeb()");
            // This is the asynchronous POST with the path string as its body, using the same
            // request-typed overload as the blocking call.
            Task task2 = base.StartExecuteServiceCall<string>(uriTemplate.BindByName(Uri, queryStrings), physicalPath, "POST");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD DisableFtbuWeb
        ////////////////////////////////////////////////////////////
        public void DisableFtbuWeb()
        {
            // This route takes no arguments. Unlike the other parameterless commands in this
            // class, it is sent as POST rather than PUT.
            System.UriTemplate uriTemplate = new UriTemplate("disableFtbuWeb");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.DisableFtbuWeb()");
                try
                {
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "DisableFtbuWeb", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.DisableFtbuWeb()");
            try
            {
                // This is a body-less POST. The verb must stay in step with how the server defines
                // "disableFtbuWeb"; the shown code gives no other fallback.
                base.ExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "POST");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// This is the asynchronous form of DisableFtbuWeb. It also uses POST without a body on the
        /// HTTP path.
        /// </summary>
        public Task StartDisableFtbuWeb()
        {
            System.UriTemplate uriTemplate = new UriTemplate("disableFtbuWeb");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.DisableFtbuWeb()");
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "DisableFtbuWeb", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.DisableFtbuWeb()");
            // The non-generic start overload is used because there is neither a request body nor a
            // response value.
            Task task2 = base.StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "POST");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD GetBasicFtbuSetupJobState
        ////////////////////////////////////////////////////////////
        public Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState GetBasicFtbuSetupJobState()
        {
            // This read-only route returns the setup job state. It has blocking, asynchronous and
            // ETag-aware variants, the same as the configuration read.
            System.UriTemplate uriTemplate = new UriTemplate("getBasicFtbuSetupJobState");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetBasicFtbuSetupJobState()");
                try
                {
                    return this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "GetBasicFtbuSetupJobState", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetBasicFtbuSetupJobState()");
            try
            {
                // This is a GET whose generic argument is the job state type deserialised from the
                // response.
                return this.ExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState>(uriTemplate.BindByName(Uri, queryStrings), "GET");
            }
            finally
            {
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// This is the asynchronous form of the job state read. It honours DoInMemoryCalls, unlike
        /// the cached variants that follow.
        /// </summary>
        public Task<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState> StartGetBasicFtbuSetupJobState()
        {
            System.UriTemplate uriTemplate = new UriTemplate("getBasicFtbuSetupJobState");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetBasicFtbuSetupJobState()");
                Task<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState> task = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "GetBasicFtbuSetupJobState", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetBasicFtbuSetupJobState()");
            Task<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState> task2 = base.StartExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState>(uriTemplate.BindByName(Uri, queryStrings), "GET");
            task2.ContinueWith(t =>
                              {
                                  logger.EndMark(id);
                              });
            return task2;
        }
        /// <summary>
        /// Always uses HTTP. The caller supplies the ETag it last saw, and receives a
        /// CachedResponse wrapper around the job state.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState> CachedGetBasicFtbuSetupJobState(string knownETag)
        {
            System.UriTemplate uriTemplate = new UriTemplate("getBasicFtbuSetupJobState");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetBasicFtbuSetupJobState()");
            try
            {
                // This is the ETag-aware GET overload. The payload type is named explicitly, while
                // the CachedResponse wrapper comes from the overload.
                return base.ExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState>(uriTemplate.BindByName(Uri, queryStrings), "GET", knownETag);
            }
            finally
            {
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// This is the asynchronous cached read of the job state. It always uses HTTP, and the
        /// result type is a task of CachedResponse.
        /// </summary>
        public Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState>> StartCachedGetBasicFtbuSetupJobState(string knownETag)
        {
            System.UriTemplate uriTemplate = new UriTemplate("getBasicFtbuSetupJobState");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetBasicFtbuSetupJobState()");
            Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState>> task = base.StartExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.BasicFtbuSetupJobState>(uriTemplate.BindByName(Uri, queryStrings), "GET", knownETag);
            task.ContinueWith(t =>
                              {
                                  performanceLogger.EndMark(tag);
                              });
            return task;
        }


        ////////////////////////////////////////////////////////////
        // METHOD SetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed
        ////////////////////////////////////////////////////////////
        public void SetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed(Replay.Core.Contracts.Appliance.Ftbu.AgentSqlInstancesChecksConfig agentSqlInstancesChecksConfig)
        {
            // This operation is sent as a POST to its own route. The config object is the only
            // input and forms the request body.
            System.UriTemplate uriTemplate = new UriTemplate("setAgentsSqlInstancesCredentialsAndNightlyJobsDelayed");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            // The sole in-memory argument; the contract method is dispatched with exactly one
            // parameter.
            parameterList.Add(agentSqlInstancesChecksConfig);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.SetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed()");
                try
                {
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "SetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.SetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed()");
            try
            {
                // The generic argument is the config type being serialised as the POST body. The
                // call returns nothing to the caller.
                base.ExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.AgentSqlInstancesChecksConfig>(uriTemplate.BindByName(Uri, queryStrings), agentSqlInstancesChecksConfig, "POST");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// This is the asynchronous form. The config object is either dispatched in memory or
        /// posted as the body, and the mark closes when the returned task finishes.
        /// </summary>
        public Task StartSetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed(Replay.Core.Contracts.Appliance.Ftbu.AgentSqlInstancesChecksConfig agentSqlInstancesChecksConfig)
        {
            System.UriTemplate uriTemplate = new UriTemplate("setAgentsSqlInstancesCredentialsAndNightlyJobsDelayed");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            parameterList.Add(agentSqlInstancesChecksConfig);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.SetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed()");
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "SetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.SetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed()");
            // This is the asynchronous POST of the config body. The continuation registered next
            // ends the mark that was opened just before this call.
            Task task2 = base.StartExecuteServiceCall<Replay.Core.Contracts.Appliance.Ftbu.AgentSqlInstancesChecksConfig>(uriTemplate.BindByName(Uri, queryStrings), agentSqlInstancesChecksConfig, "POST");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD IsHostRebootRequired
        ////////////////////////////////////////////////////////////
        public bool IsHostRebootRequired()
        {
            // The route is "rebootRequired", which differs from the method name
            // "IsHostRebootRequired" used for in-memory dispatch and in the profiling label.
            // Renaming either the route or the method does not change the other.
            System.UriTemplate uriTemplate = new UriTemplate("rebootRequired");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.IsHostRebootRequired()");
                try
                {
                    // The bool result is unboxed from the in-memory dispatcher through its generic
                    // argument and returned directly.
                    return this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "IsHostRebootRequired", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.IsHostRebootRequired()");
            try
            {
                // This is a GET whose response body is deserialised as a bool.
                return this.ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, queryStrings), "GET");
            }
            finally
            {
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// Asynchronous form of the reboot check, returning a Task of bool through either
        /// transport.
        /// </summary>
        public Task<bool> StartIsHostRebootRequired()
        {
            System.UriTemplate uriTemplate = new UriTemplate("rebootRequired");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.IsHostRebootRequired()");
                Task<bool> task = base.StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "IsHostRebootRequired", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.IsHostRebootRequired()");
            // The HTTP task yields the deserialised bool. As with every Start method, the caller
            // gets the original task, while the EndMark continuation runs alongside it.
            Task<bool> task2 = base.StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, queryStrings), "GET");
            task2.ContinueWith(t =>
                              {
                                  logger.EndMark(id);
                              });
            return task2;
        }
        /// <summary>
        /// Cached reboot check over HTTP only. Even a single bool is wrapped in CachedResponse so
        /// that the ETag handling of the base overload applies.
        /// </summary>
        public WCFClientBase.CachedResponse<bool> CachedIsHostRebootRequired(string knownETag)
        {
            System.UriTemplate uriTemplate = new UriTemplate("rebootRequired");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.IsHostRebootRequired()");
            try
            {
                // This is the ETag-aware GET with bool as the payload type.
                return base.ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, queryStrings), "GET", knownETag);
            }
            finally
            {
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// This is the asynchronous cached form of the reboot check. It ignores DoInMemoryCalls,
        /// the same as every other cached method here.
        /// </summary>
        public Task<WCFClientBase.CachedResponse<bool>> StartCachedIsHostRebootRequired(string knownETag)
        {
            System.UriTemplate uriTemplate = new UriTemplate("rebootRequired");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.IsHostRebootRequired()");
            Task<WCFClientBase.CachedResponse<bool>> task = base.StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, queryStrings), "GET", knownETag);
            task.ContinueWith(t =>
                              {
                                  performanceLogger.EndMark(tag);
                              });
            return task;
        }


        ////////////////////////////////////////////////////////////
        // METHOD AddAgentsByDemandDelayed
        ////////////////////////////////////////////////////////////
        public void AddAgentsByDemandDelayed(string coreId, Replay.Core.Contracts.Replication.Pairing.AddAgentsDemand addAgentsDemand)
        {
            // This is the only template in the class with a variable. BindByName replaces {coreId}
            // with the value stored under the same key in queryStrings. For example, coreId "abc"
            // binds to "FtbuAppliance/cores/abc/agents/demandDelayed".
            System.UriTemplate uriTemplate = new UriTemplate("cores/{coreId}/agents/demandDelayed");
            var queryStrings = new NameValueCollection();
            // The core id is passed through ParameterEncoder.Encode before being stored, so the
            // value substituted into the path is the encoded form and not the raw string.
            queryStrings.Add("coreId", WCFClientBase.ParameterEncoder.Encode(coreId));
            List<object> parameterList = new List<object>();
            // The in-memory argument order is coreId first, then the demand. It must match the
            // contract method's parameter order, because dispatch is positional.
            parameterList.Add(coreId);
            parameterList.Add(addAgentsDemand);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AddAgentsByDemandDelayed()");
                try
                {
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "AddAgentsByDemandDelayed", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AddAgentsByDemandDelayed()");
            try
            {
                // Over HTTP, the core id reaches the server only through the bound path, and the
                // demand object is the POST body. The generic argument is the body type.
                base.ExecuteServiceCall<Replay.Core.Contracts.Replication.Pairing.AddAgentsDemand>(uriTemplate.BindByName(Uri, queryStrings), addAgentsDemand, "POST");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// This is the asynchronous form of AddAgentsByDemandDelayed. It performs the same coreId
        /// encoding and path binding, and the same positional argument list for in-memory dispatch.
        /// </summary>
        public Task StartAddAgentsByDemandDelayed(string coreId, Replay.Core.Contracts.Replication.Pairing.AddAgentsDemand addAgentsDemand)
        {
            System.UriTemplate uriTemplate = new UriTemplate("cores/{coreId}/agents/demandDelayed");
            var queryStrings = new NameValueCollection();
            queryStrings.Add("coreId", WCFClientBase.ParameterEncoder.Encode(coreId));
            List<object> parameterList = new List<object>();
            parameterList.Add(coreId);
            parameterList.Add(addAgentsDemand);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AddAgentsByDemandDelayed()");
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "AddAgentsByDemandDelayed", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AddAgentsByDemandDelayed()");
            // This is the asynchronous POST of the demand body to the path that carries the core
            // id.
            Task task2 = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.Pairing.AddAgentsDemand>(uriTemplate.BindByName(Uri, queryStrings), addAgentsDemand, "POST");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD AddAgentsByRequestDelayed
        ////////////////////////////////////////////////////////////
        public void AddAgentsByRequestDelayed(string coreId, Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest addAgentsRequest)
        {
            // This has the same shape as the demand route above, but ends in "requestDelayed". The
            // {coreId} variable is again filled from queryStrings when the URI is bound.
            System.UriTemplate uriTemplate = new UriTemplate("cores/{coreId}/agents/requestDelayed");
            var queryStrings = new NameValueCollection();
            queryStrings.Add("coreId", WCFClientBase.ParameterEncoder.Encode(coreId));
            List<object> parameterList = new List<object>();
            parameterList.Add(coreId);
            // The request object follows coreId in the list, matching the two-parameter contract
            // method in order.
            parameterList.Add(addAgentsRequest);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AddAgentsByRequestDelayed()");
                try
                {
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "AddAgentsByRequestDelayed", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AddAgentsByRequestDelayed()");
            try
            {
                // The core id is carried in the bound path and the request object is posted as the
                // body. No response value is read.
                base.ExecuteServiceCall<Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest>(uriTemplate.BindByName(Uri, queryStrings), addAgentsRequest, "POST");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// This is the asynchronous form of AddAgentsByRequestDelayed. It encodes and binds the
        /// core id in the same way as the blocking form.
        /// </summary>
        public Task StartAddAgentsByRequestDelayed(string coreId, Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest addAgentsRequest)
        {
            System.UriTemplate uriTemplate = new UriTemplate("cores/{coreId}/agents/requestDelayed");
            var queryStrings = new NameValueCollection();
            queryStrings.Add("coreId", WCFClientBase.ParameterEncoder.Encode(coreId));
            List<object> parameterList = new List<object>();
            parameterList.Add(coreId);
            parameterList.Add(addAgentsRequest);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AddAgentsByRequestDelayed()");
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "AddAgentsByRequestDelayed", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.AddAgentsByRequestDelayed()");
            Task task2 = base.StartExecuteServiceCall<Replay.Core.Contracts.Replication.Pairing.AddAgentsRequest>(uriTemplate.BindByName(Uri, queryStrings), addAgentsRequest, "POST");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD SetAgentsExportConfigurationsDelayed
        ////////////////////////////////////////////////////////////
        public void SetAgentsExportConfigurationsDelayed(Replay.Core.Contracts.Export.AgentExportConfigurationCollection agentsExportConfigurations)
        {
            // This route takes the whole export configuration collection as a POST body and has no
            // path variables.
            System.UriTemplate uriTemplate = new UriTemplate("setAgentsExportConfigurationsDelayed");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            parameterList.Add(agentsExportConfigurations);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.SetAgentsExportConfigurationsDelayed()");
                try
                {
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "SetAgentsExportConfigurationsDelayed", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.SetAgentsExportConfigurationsDelayed()");
            try
            {
                // The collection type is the generic argument here because it is the serialised
                // body. The call returns nothing.
                base.ExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportConfigurationCollection>(uriTemplate.BindByName(Uri, queryStrings), agentsExportConfigurations, "POST");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// This is the asynchronous form. The collection is the single in-memory argument or the
        /// POST body, and the mark closes via continuation.
        /// </summary>
        public Task StartSetAgentsExportConfigurationsDelayed(Replay.Core.Contracts.Export.AgentExportConfigurationCollection agentsExportConfigurations)
        {
            System.UriTemplate uriTemplate = new UriTemplate("setAgentsExportConfigurationsDelayed");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            parameterList.Add(agentsExportConfigurations);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.SetAgentsExportConfigurationsDelayed()");
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "SetAgentsExportConfigurationsDelayed", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.SetAgentsExportConfigurationsDelayed()");
            Task task2 = base.StartExecuteServiceCall<Replay.Core.Contracts.Export.AgentExportConfigurationCollection>(uriTemplate.BindByName(Uri, queryStrings), agentsExportConfigurations, "POST");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD GetFtbuExecutionModeDetails
        ////////////////////////////////////////////////////////////
        public Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails GetFtbuExecutionModeDetails()
        {
            // The route is entirely lowercase ("getexecutionmodedetails"), while the in-memory
            // name "GetFtbuExecutionModeDetails" is mixed case. Each string is matched against its
            // own server-side definition.
            System.UriTemplate uriTemplate = new UriTemplate("getexecutionmodedetails");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuExecutionModeDetails()");
                try
                {
                    // The execution mode details object is returned as produced by in-memory
                    // dispatch, through the generic result type.
                    return this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "GetFtbuExecutionModeDetails", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuExecutionModeDetails()");
            try
            {
                return this.ExecuteServiceCall<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails>(uriTemplate.BindByName(Uri, queryStrings), "GET");
            }
            finally
            {
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// Asynchronous form of the execution mode read; it uses the same lowercase route over
        /// HTTP.
        /// </summary>
        public Task<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails> StartGetFtbuExecutionModeDetails()
        {
            System.UriTemplate uriTemplate = new UriTemplate("getexecutionmodedetails");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuExecutionModeDetails()");
                Task<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails> task = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "GetFtbuExecutionModeDetails", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuExecutionModeDetails()");
            Task<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails> task2 = base.StartExecuteServiceCall<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails>(uriTemplate.BindByName(Uri, queryStrings), "GET");
            task2.ContinueWith(t =>
                              {
                                  logger.EndMark(id);
                              });
            return task2;
        }
        /// <summary>
        /// This is the cached read of the execution mode details. It always uses HTTP and passes
        /// the caller's known ETag to the base overload.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails> CachedGetFtbuExecutionModeDetails(string knownETag)
        {
            System.UriTemplate uriTemplate = new UriTemplate("getexecutionmodedetails");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuExecutionModeDetails()");
            try
            {
                return base.ExecuteServiceCall<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails>(uriTemplate.BindByName(Uri, queryStrings), "GET", knownETag);
            }
            finally
            {
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// This is the asynchronous cached read of the execution mode details, with a task result
        /// of CachedResponse wrapping the details type.
        /// </summary>
        public Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails>> StartCachedGetFtbuExecutionModeDetails(string knownETag)
        {
            System.UriTemplate uriTemplate = new UriTemplate("getexecutionmodedetails");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetFtbuExecutionModeDetails()");
            Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails>> task = base.StartExecuteServiceCall<Replay.Core.Contracts.Appliance.FtbuExecutionModeDetails>(uriTemplate.BindByName(Uri, queryStrings), "GET", knownETag);
            task.ContinueWith(t =>
                              {
                                  performanceLogger.EndMark(tag);
                              });
            return task;
        }


        ////////////////////////////////////////////////////////////
        // METHOD GetDefaultProvisioningPlan
        ////////////////////////////////////////////////////////////
        public Replay.Core.Contracts.Appliance.ProvisioningPlan GetDefaultProvisioningPlan()
        {
            // The route is "getProvisioningPlan", but the method and in-memory name say "Default".
            // The custom variant below uses a different route and sends a request body.
            System.UriTemplate uriTemplate = new UriTemplate("getProvisioningPlan");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetDefaultProvisioningPlan()");
                try
                {
                    return this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.ProvisioningPlan>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "GetDefaultProvisioningPlan", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetDefaultProvisioningPlan()");
            try
            {
                return this.ExecuteServiceCall<Replay.Core.Contracts.Appliance.ProvisioningPlan>(uriTemplate.BindByName(Uri, queryStrings), "GET");
            }
            finally
            {
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// This is the asynchronous form of the default plan read. It returns a Task of
        /// ProvisioningPlan from either transport.
        /// </summary>
        public Task<Replay.Core.Contracts.Appliance.ProvisioningPlan> StartGetDefaultProvisioningPlan()
        {
            System.UriTemplate uriTemplate = new UriTemplate("getProvisioningPlan");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetDefaultProvisioningPlan()");
                Task<Replay.Core.Contracts.Appliance.ProvisioningPlan> task = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.ProvisioningPlan>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "GetDefaultProvisioningPlan", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetDefaultProvisioningPlan()");
            Task<Replay.Core.Contracts.Appliance.ProvisioningPlan> task2 = base.StartExecuteServiceCall<Replay.Core.Contracts.Appliance.ProvisioningPlan>(uriTemplate.BindByName(Uri, queryStrings), "GET");
            task2.ContinueWith(t =>
                              {
                                  logger.EndMark(id);
                              });
            return task2;
        }
        /// <summary>
        /// This is the cached read of the default plan. It is available because the operation is a
        /// parameterless GET, a shape that the POST-based custom plan read does not share.
        /// </summary>
        public WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.ProvisioningPlan> CachedGetDefaultProvisioningPlan(string knownETag)
        {
            System.UriTemplate uriTemplate = new UriTemplate("getProvisioningPlan");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetDefaultProvisioningPlan()");
            try
            {
                return base.ExecuteServiceCall<Replay.Core.Contracts.Appliance.ProvisioningPlan>(uriTemplate.BindByName(Uri, queryStrings), "GET", knownETag);
            }
            finally
            {
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// This is the asynchronous cached read of the default plan. It uses HTTP only and passes
        /// the ETag through.
        /// </summary>
        public Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.ProvisioningPlan>> StartCachedGetDefaultProvisioningPlan(string knownETag)
        {
            System.UriTemplate uriTemplate = new UriTemplate("getProvisioningPlan");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
            string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetDefaultProvisioningPlan()");
            Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.Appliance.ProvisioningPlan>> task = base.StartExecuteServiceCall<Replay.Core.Contracts.Appliance.ProvisioningPlan>(uriTemplate.BindByName(Uri, queryStrings), "GET", knownETag);
            task.ContinueWith(t =>
                              {
                                  performanceLogger.EndMark(tag);
                              });
            return task;
        }


        ////////////////////////////////////////////////////////////
        // METHOD GetCustomProvisioningPlan
        ////////////////////////////////////////////////////////////
        public Replay.Core.Contracts.Appliance.ProvisioningPlan GetCustomProvisioningPlan(Replay.Core.Contracts.Appliance.ProvisioningPlanRequest request)
        {
            // This is the only operation here that both sends a body and returns a value. For that
            // reason it uses POST with two generic type arguments, and no cached variant is
            // offered.
            System.UriTemplate uriTemplate = new UriTemplate("getCustomProvisioningPlan");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            // The request is the single in-memory argument. The in-memory dispatcher returns the
            // plan through its generic result type.
            parameterList.Add(request);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetCustomProvisioningPlan()");
                try
                {
                    // In-memory dispatch returns the plan directly; the ProvisioningPlanRequest
                    // type is not named because the arguments travel untyped in the list.
                    return this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.ProvisioningPlan>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "GetCustomProvisioningPlan", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
            }
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetCustomProvisioningPlan()");
            try
            {
                // This overload takes two generic arguments in the order result type, then request
                // type. Swapping them would change which type the body is serialised from and
                // which type the response is read into.
                return this.ExecuteServiceCall<Replay.Core.Contracts.Appliance.ProvisioningPlan, Replay.Core.Contracts.Appliance.ProvisioningPlanRequest>(uriTemplate.BindByName(Uri, queryStrings), request, "POST");
            }
            finally
            {
                logger.EndMark(id);
            }
        }
        /// <summary>
        /// This is the asynchronous form of the custom plan request. It yields a Task of
        /// ProvisioningPlan from whichever transport is selected.
        /// </summary>
        public Task<Replay.Core.Contracts.Appliance.ProvisioningPlan> StartGetCustomProvisioningPlan(Replay.Core.Contracts.Appliance.ProvisioningPlanRequest request)
        {
            System.UriTemplate uriTemplate = new UriTemplate("getCustomProvisioningPlan");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            parameterList.Add(request);
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetCustomProvisioningPlan()");
                Task<Replay.Core.Contracts.Appliance.ProvisioningPlan> task = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Appliance.ProvisioningPlan>("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "GetCustomProvisioningPlan", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
            string id = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.GetCustomProvisioningPlan()");
            // This is the asynchronous POST carrying the request body, and its task result is the
            // deserialised plan. The type argument order matches the blocking call.
            Task<Replay.Core.Contracts.Appliance.ProvisioningPlan> task2 = base.StartExecuteServiceCall<Replay.Core.Contracts.Appliance.ProvisioningPlan, Replay.Core.Contracts.Appliance.ProvisioningPlanRequest>(uriTemplate.BindByName(Uri, queryStrings), request, "POST");
            task2.ContinueWith(t =>
                              {
                                  logger.EndMark(id);
                              });
            return task2;
        }


        ////////////////////////////////////////////////////////////
        // METHOD MarkFtbuConfiguredInRestoreMode
        ////////////////////////////////////////////////////////////
        public void MarkFtbuConfiguredInRestoreMode()
        {
            // This is the restore-mode counterpart of markFtbuConfigured: a separate route and a
            // separate contract method, sent as a body-less PUT.
            System.UriTemplate uriTemplate = new UriTemplate("markFtbuConfiguredInRestoreMode");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.MarkFtbuConfiguredInRestoreMode()");
                try
                {
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "MarkFtbuConfiguredInRestoreMode", parameterList);
                }
                finally
                {
                    performanceLogger.EndMark(tag);
                }
                return;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.MarkFtbuConfiguredInRestoreMode()");
            try
            {
                // This is a body-less PUT. The only difference from MarkFtbuConfigured on this
                // path is the route segment bound above.
                base.ExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "PUT");
            }
            finally
            {
                performanceLogger2.EndMark(tag2);
            }
        }
        /// <summary>
        /// This is the asynchronous form of MarkFtbuConfiguredInRestoreMode. It uses the same
        /// route, verb and in-memory name, and closes the profiling mark when the task finishes.
        /// </summary>
        public Task StartMarkFtbuConfiguredInRestoreMode()
        {
            System.UriTemplate uriTemplate = new UriTemplate("markFtbuConfiguredInRestoreMode");
            var queryStrings = new NameValueCollection();
            List<object> parameterList = new List<object>();
            if(this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
                string tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.MarkFtbuConfiguredInRestoreMode()");
                Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.IFtbuApplianceManagement", "MarkFtbuConfiguredInRestoreMode", parameterList);
                task.ContinueWith(t =>
                                  {
                                      performanceLogger.EndMark(tag);
                                  });
                return task;
            }
            Replay.Profiling.WebPerformanceLogger performanceLogger2 = Replay.Profiling.WebPerformanceLogger.Current;
            string tag2 = performanceLogger2 is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.Appliance.IFtbuApplianceManagement.MarkFtbuConfiguredInRestoreMode()");
            // This is the asynchronous body-less PUT. As in every Start method, the original task
            // is returned after the EndMark continuation has been attached.
            Task task2 = base.StartExecuteServiceCall(uriTemplate.BindByName(Uri, queryStrings), "PUT");
            task2.ContinueWith(t =>
                              {
                                  performanceLogger2.EndMark(tag2);
                              });
            return task2;
        }
    }
}
