/*
 * Exposes the email management operations: sending a test email, checking whether email is
 * configured, and reading or writing the SMTP server settings. Each operation is routed either to
 * an in-memory dispatch, found by contract interface name and method name, or to an HTTP request
 * on a path under emailsmgr/. Each operation has a blocking method and a Start variant that
 * returns a Task, and the two reads also have Cached variants that take a known ETag and always
 * use HTTP. A performance mark pair with a per-call tag is placed around each call, and the
 * non-cached methods read DoInMemoryCalls on every call to choose the route.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Core.Contracts.Emails;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// Thin typed client: it holds no state of its own beyond what the constructor passes to
    /// ClientBase, and each method builds its address and arguments fresh on every call.
    /// </summary>
    public class EmailsManagementCoreClient : ClientBase, IEmailsManagementCoreClient
    {
        /// <summary>
        /// Resolves "emailsmgr/" against uri using standard relative Uri rules. A base ending in
        /// core/ becomes core/emailsmgr/, but a base ending in core without the slash would lose
        /// that last segment. The trailing slash on emailsmgr/ keeps templates such as
        /// settings/check beneath it.
        /// </summary>
        internal EmailsManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "emailsmgr/"))
        {
            // Both flags are stored on the base class. DoInMemoryCalls is read again by each
            // non-cached method at call time, so the route is not fixed when the client is built.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Hands the base reset this client's service Uri, the one that already includes
        /// emailsmgr/, rather than the root uri given to the constructor.
        /// </summary>
        public void ResetConnection()
        {
            base.ResetConnection(Uri);
        }

        
        public void SendTestEmail(SendTestEmailRequest request)
        {
            // This template has no variables, so the empty parameter collection below binds it
            // unchanged to config/test under the service Uri.
            var uriTemplate = new System.UriTemplate("config/test");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            // Argument list for the in-memory route, ordered to match the contract method's
            // parameters. The HTTP route sends the same request object as the body instead.
            var methodParameters = new List<object> { request };

            if (DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                // A fresh GUID tag is made only when the current logger is the concrete
                // implementation, and any other logger gets an empty tag. Either way, StartMark
                // and EndMark receive the same key within one call.
                var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.SendTestEmail()");

                // The in-memory dispatch finds the operation by these two strings alone, so they
                // must match the contract's interface and method names exactly.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Emails.IEmailsManagement", "SendTestEmail", methodParameters);
                
                WebPerformanceLogger.Current.EndMark(tag);
            }
            else
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.SendTestEmail()");

                // Over HTTP the request object is sent as the PUT body to the bound config/test
                // address, and no result is read back.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), request, "PUT");
                
                WebPerformanceLogger.Current.EndMark(tag);
            }
        }
        
        
        /// <summary>
        /// Task-returning twin of SendTestEmail, with the same route choice, address and arguments;
        /// the work starts before the task is returned.
        /// </summary>
        public Task StartSendTestEmail(SendTestEmailRequest request)
        {            
            var uriTemplate = new System.UriTemplate("config/test");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var methodParameters = new List<object> { request };

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // The logger is kept in a local variable so the continuation later calls EndMark
                // on the same instance that received StartMark.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.SendTestEmail()");
                
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Emails.IEmailsManagement", "SendTestEmail", methodParameters); 
                // ContinueWith calls EndMark once the call's task finishes, whether it succeeded,
                // faulted or was cancelled. The original task is returned, not the continuation,
                // so awaiting it does not wait for EndMark to run.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.SendTestEmail()");
                
                // Same PUT to config/test with the request as body, started without blocking the
                // caller.
                var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), request, "PUT");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        
        /// <summary>
        /// Asks the service whether email is configured. In memory it is called with no arguments;
        /// over HTTP it sends a GET to settings/check with no body.
        /// </summary>
        public bool IsConfigured()
        {
            var uriTemplate = new System.UriTemplate("settings/check");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var methodParameters = new List<object> {  };

            if (DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.IsConfigured()");

                // The generic overload converts the dispatched result to bool before it is
                // returned to the caller.
                var result = ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Emails.IEmailsManagement", "IsConfigured", methodParameters);
                
                WebPerformanceLogger.Current.EndMark(tag);
                return result;
            }
            else
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.IsConfigured()");

                var result = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET");
                
                WebPerformanceLogger.Current.EndMark(tag);
                return result;
            }
        }
        
        
        /// <summary>
        /// Non-blocking form of IsConfigured; the task's result is the same bool the blocking
        /// method returns.
        /// </summary>
        public Task<bool> StartIsConfigured()
        {            
            var uriTemplate = new System.UriTemplate("settings/check");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var methodParameters = new List<object> {  };

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.IsConfigured()");
                
                var task = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Emails.IEmailsManagement", "IsConfigured", methodParameters); 
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.IsConfigured()");
                
                var task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        
        /// <summary>
        /// Ignores DoInMemoryCalls and always sends the GET over HTTP, passing knownETag to the
        /// base call, which wraps the answer in a CachedResponse&lt;bool&gt;.
        /// </summary>
        public CachedResponse<bool> CachedIsConfigured(string knownETag)
        {
            var uriTemplate = new System.UriTemplate("settings/check");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var methodParameters = new List<object> {  };

            var perfLogger = WebPerformanceLogger.Current;
            var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            // The mark reuses the IsConfigured() label, so cached and uncached checks are timed
            // under one operation name.
            WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.IsConfigured()");
            var result = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            WebPerformanceLogger.Current.EndMark(tag);
            return result;
        }
        
        
        /// <summary>
        /// Task form of CachedIsConfigured: also HTTP only, also with the known ETag, and with
        /// EndMark attached as a continuation.
        /// </summary>
        public Task<CachedResponse<bool>> StartCachedIsConfigured(string knownETag)
        {            
            var uriTemplate = new System.UriTemplate("settings/check");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var methodParameters = new List<object> {  };

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.IsConfigured()");
            
            var task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        
        
        /// <summary>
        /// Reads the SMTP settings with a GET on settings. SetSmtpServerSettings uses the same
        /// relative path with PUT, so only the verb separates reading from writing.
        /// </summary>
        public SmtpServerSettings GetSmtpServerSettings()
        {
            var uriTemplate = new System.UriTemplate("settings");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var methodParameters = new List<object> {  };

            if (DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.GetSmtpServerSettings()");

                // The result type given here must match what the in-memory operation returns for
                // the conversion to succeed.
                var result = ExecuteInMemoryServiceCall<SmtpServerSettings>("Replay.Core.Contracts.Emails.IEmailsManagement", "GetSmtpServerSettings", methodParameters);
                
                WebPerformanceLogger.Current.EndMark(tag);
                return result;
            }
            else
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.GetSmtpServerSettings()");

                var result = ExecuteServiceCall<SmtpServerSettings>(uriTemplate.BindByName(Uri, parameters), "GET");
                
                WebPerformanceLogger.Current.EndMark(tag);
                return result;
            }
        }
        
        
        /// <summary>
        /// Non-blocking read of the SMTP settings; the route is chosen once, when the method is
        /// called.
        /// </summary>
        public Task<SmtpServerSettings> StartGetSmtpServerSettings()
        {            
            var uriTemplate = new System.UriTemplate("settings");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var methodParameters = new List<object> {  };

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.GetSmtpServerSettings()");
                
                var task = StartExecuteInMemoryServiceCall<SmtpServerSettings>("Replay.Core.Contracts.Emails.IEmailsManagement", "GetSmtpServerSettings", methodParameters); 
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.GetSmtpServerSettings()");
                
                var task = StartExecuteServiceCall<SmtpServerSettings>(uriTemplate.BindByName(Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        
        /// <summary>
        /// HTTP-only read of the SMTP settings that passes knownETag along, so the result comes
        /// wrapped in a CachedResponse instead of as bare settings.
        /// </summary>
        public CachedResponse<SmtpServerSettings> CachedGetSmtpServerSettings(string knownETag)
        {
            var uriTemplate = new System.UriTemplate("settings");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var methodParameters = new List<object> {  };

            var perfLogger = WebPerformanceLogger.Current;
            var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.GetSmtpServerSettings()");
            var result = ExecuteServiceCall<SmtpServerSettings>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            WebPerformanceLogger.Current.EndMark(tag);
            return result;
        }
        
        
        /// <summary>
        /// Task form of CachedGetSmtpServerSettings, timed under the GetSmtpServerSettings() label
        /// like the other variants.
        /// </summary>
        public Task<CachedResponse<SmtpServerSettings>> StartCachedGetSmtpServerSettings(string knownETag)
        {            
            var uriTemplate = new System.UriTemplate("settings");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var methodParameters = new List<object> {  };

            var performanceLogger = WebPerformanceLogger.Current;
            var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.GetSmtpServerSettings()");
            
            var task = StartExecuteServiceCall<SmtpServerSettings>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        
        
        /// <summary>
        /// Stores new SMTP settings. The settings object is the single in-memory argument, or the
        /// PUT body over HTTP, and nothing is returned in either mode.
        /// </summary>
        public void SetSmtpServerSettings(SmtpServerSettings settings)
        {
            var uriTemplate = new System.UriTemplate("settings");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var methodParameters = new List<object> { settings };

            if (DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.SetSmtpServerSettings()");

                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Emails.IEmailsManagement", "SetSmtpServerSettings", methodParameters);
                
                WebPerformanceLogger.Current.EndMark(tag);
            }
            else
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                WebPerformanceLogger.Current.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.SetSmtpServerSettings()");

                // The PUT goes to settings, the same address the GET methods read from.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), settings, "PUT");
                
                WebPerformanceLogger.Current.EndMark(tag);
            }
        }
        
        
        /// <summary>
        /// Task form of SetSmtpServerSettings; a fault in the write appears on the returned task,
        /// and EndMark still runs through the continuation.
        /// </summary>
        public Task StartSetSmtpServerSettings(SmtpServerSettings settings)
        {            
            var uriTemplate = new System.UriTemplate("settings");
            
            var parameters = new System.Collections.Specialized.NameValueCollection();

            var methodParameters = new List<object> { settings };

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.SetSmtpServerSettings()");
                
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Emails.IEmailsManagement", "SetSmtpServerSettings", methodParameters); 
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Emails.IEmailsManagement.SetSmtpServerSettings()");
                
                var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), settings, "PUT");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
    }
}
