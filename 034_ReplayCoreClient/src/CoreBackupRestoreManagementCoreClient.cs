/*
 * Client-side proxy for the core configuration backup and restore service: each operation either
 * dispatches to an in-process service by contract interface name and method name, or sends a POST
 * to a path under the corebackuprestore/ address. Every operation comes as a blocking method and a
 * Start-prefixed variant returning a Task. Both follow one sequence: build a template and a
 * one-element argument list, check DoInMemoryCalls, bracket the call with a StartMark/EndMark pair
 * on the current WebPerformanceLogger, then return. The constructor fixes the address and the
 * in-memory switch, and every later call reads both.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Core.Contracts.CoreConfigurationBackupRestore;
using Replay.Profiling;
using Replay.ServiceHost.Contracts.Configuration;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// Implements ICoreBackupRestoreManagementCoreClient on top of ClientBase, which supplies Uri,
    /// DoInMemoryCalls and the Execute helpers used throughout. The class declares no fields of its
    /// own, so calls on one instance share no per-call state here.
    /// </summary>
    public class CoreBackupRestoreManagementCoreClient : ClientBase, ICoreBackupRestoreManagementCoreClient
    {
        /// <summary>
        /// Resolves the relative segment corebackuprestore/ against uri by standard Uri rules
        /// before passing it to the base. A base ending in core/ gives .../core/corebackuprestore/,
        /// but a base ending in core with no trailing slash has that last segment replaced, giving
        /// .../corebackuprestore/. Being internal, instances are created only from within this
        /// assembly.
        /// </summary>
        internal CoreBackupRestoreManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "corebackuprestore/"))
        {
            // Every operation reads this switch first to choose in-process dispatch over HTTP;
            // this class sets it only here.
            DoInMemoryCalls = doInMemoryCalls;
            // Kept on the instance alongside DoInMemoryCalls; no method in this class reads it
            // again.
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Rebuilds the connection against Uri, the same address every request below binds its
        /// template to, so requests after a reset keep hitting the same paths.
        /// </summary>
        public void ResetConnection()
        {
            ResetConnection(Uri);
        }
        #region Core-Configuration

        /// <summary>
        /// Blocking backup request: the location goes either to the in-process method
        /// BackupCoreConfiguration or as the POST body to the backup path, and the method returns
        /// once that call returns. An exception from either branch reaches the caller, and EndMark
        /// is then not reached because no finally block surrounds the call.
        /// </summary>
        public void BackupCoreConfiguration(ConfigurationBackupLocation configurationBackupLocation)
        {
            // The template has no variables, so binding it adds only the literal path backup below
            // the client address.
            var template = new UriTemplate("backup");
            // Stays empty: the template has no placeholders to fill, and the argument travels in
            // the request body instead.
            var parameters = new NameValueCollection();

            // Positional argument list for the in-process call; its order must match the
            // parameters of the named service method, here a single ConfigurationBackupLocation.
            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(configurationBackupLocation);

            // In-process branch: the call is dispatched by the contract's full interface name and
            // method name rather than by URL, and it returns early so the HTTP branch below does
            // not also run.
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // Only a WebPerformanceLoggerImplementation gets a fresh GUID tag; any other
                // logger gets an empty tag. The same tag must reach EndMark so the end pairs with
                // this start, and a per-call GUID keeps overlapping calls to the same operation
                // apart.
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // Both branches use the category WCF and a label naming the contract method with
                // trailing parentheses, so in-process and HTTP timings are recorded under one
                // name.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.BackupCoreConfiguration()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "BackupCoreConfiguration", restBackupRestoreParameters);
                performanceLogger.EndMark(tag);
                return;
            }

            // A second logger variable is needed because the in-process branch's locals are scoped
            // to its block; Current is read again here rather than shared.
            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 =  performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.BackupCoreConfiguration()");
            // BindByName joins Uri with the backup path. The single type argument means the POST
            // sends the location as the body and reads back no typed result.
            ExecuteServiceCall<ConfigurationBackupLocation>(template.BindByName(Uri, parameters), configurationBackupLocation, "POST");
            performanceLogger2.EndMark(tag2);
        }

        /// <summary>
        /// Asynchronous counterpart of BackupCoreConfiguration with the same path, body and
        /// in-process method name. It returns the call's own task, so awaiting it surfaces the
        /// call's faults, while a separate continuation closes the timing mark.
        /// </summary>
        public Task StartBackupCoreConfiguration(ConfigurationBackupLocation configurationBackupLocation)
        {
            var template = new UriTemplate("backup");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(configurationBackupLocation);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.BackupCoreConfiguration()");
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "BackupCoreConfiguration", restBackupRestoreParameters);
                // ContinueWith with default options runs whether the task succeeds, faults or is
                // cancelled, so the mark is closed in every outcome. The continuation task itself
                // is discarded and is not what the caller receives.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                // Returning result rather than the continuation means callers see the service
                // call's exception, not the continuation's own completion.
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.BackupCoreConfiguration()");
            // StartExecuteServiceCall starts the POST and hands back its task without waiting.
            // StartMark has already run, so the recorded span covers the whole request.
            var result2 = StartExecuteServiceCall<ConfigurationBackupLocation>(template.BindByName(Uri, parameters), configurationBackupLocation, "POST");
            // The lambda captures performanceLogger2 and tag2, so EndMark reaches the same logger
            // instance and tag even if WebPerformanceLogger.Current changes before the request
            // finishes.
            result2.ContinueWith(t => performanceLogger2.EndMark(tag2));
            return result2;
        }

        /// <summary>
        /// Blocking restore that targets the restoreWithRestart path and the in-process method
        /// RestoreCoreConfigurationWithRestart. It shares its body type CoreRestoreSettings with
        /// RestoreCoreConfiguration and differs only in path and method name, so the two must not
        /// be mixed up when editing either.
        /// </summary>
        public void RestoreCoreConfigurationWithRestart(CoreRestoreSettings coreRestoreSettings)
        {
            var template = new UriTemplate("restoreWithRestart");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            // The settings object is the only argument, and the in-process service method is
            // matched against this one-element list.
            restBackupRestoreParameters.Add(coreRestoreSettings);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.RestoreCoreConfigurationWithRestart()");
                // The non-generic overload is used because this operation hands no value back to
                // the caller.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "RestoreCoreConfigurationWithRestart", restBackupRestoreParameters);
                performanceLogger.EndMark(tag);
                return;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 =  performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.RestoreCoreConfigurationWithRestart()");
            // The type argument names the body's type and must stay CoreRestoreSettings to match
            // coreRestoreSettings.
            ExecuteServiceCall<CoreRestoreSettings>(template.BindByName(Uri, parameters), coreRestoreSettings, "POST");
            performanceLogger2.EndMark(tag2);
        }

        /// <summary>
        /// Task-returning form of the restart restore. Both branches start the call, attach the
        /// EndMark continuation and return at once, so the restore may still be running when this
        /// method returns.
        /// </summary>
        public Task StartRestoreCoreConfigurationWithRestart(CoreRestoreSettings coreRestoreSettings)
        {
            var template = new UriTemplate("restoreWithRestart");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(coreRestoreSettings);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.RestoreCoreConfigurationWithRestart()");
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "RestoreCoreConfigurationWithRestart", restBackupRestoreParameters);
                // Same pairing rule as the blocking form: the lambda captures the tag that was
                // passed to StartMark above.
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.RestoreCoreConfigurationWithRestart()");
            var result2 = StartExecuteServiceCall<CoreRestoreSettings>(template.BindByName(Uri, parameters), coreRestoreSettings, "POST");
            result2.ContinueWith(t => performanceLogger2.EndMark(tag2));
            return result2;
        }

        /// <summary>
        /// Blocking restore against the restore path and the in-process method
        /// RestoreCoreConfiguration. Apart from those two names it follows the same steps as
        /// RestoreCoreConfigurationWithRestart, including EndMark not being reached if the call
        /// throws.
        /// </summary>
        public void RestoreCoreConfiguration(CoreRestoreSettings coreRestoreSettings)
        {
            // The path is restore, not restoreWithRestart; the in-process name below must name the
            // same operation so that both branches do the same work.
            var template = new UriTemplate("restore");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(coreRestoreSettings);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.RestoreCoreConfiguration()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "RestoreCoreConfiguration", restBackupRestoreParameters);
                performanceLogger.EndMark(tag);
                return;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 =  performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.RestoreCoreConfiguration()");
            ExecuteServiceCall<CoreRestoreSettings>(template.BindByName(Uri, parameters), coreRestoreSettings, "POST");
            performanceLogger2.EndMark(tag2);
        }

        /// <summary>
        /// Task-returning form of RestoreCoreConfiguration. The returned task completes when the
        /// service call does, and the timing mark closes afterwards in its continuation.
        /// </summary>
        public Task StartRestoreCoreConfiguration(CoreRestoreSettings coreRestoreSettings)
        {
            var template = new UriTemplate("restore");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(coreRestoreSettings);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.RestoreCoreConfiguration()");
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "RestoreCoreConfiguration", restBackupRestoreParameters);
                result.ContinueWith(t => performanceLogger.EndMark(tag));
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.RestoreCoreConfiguration()");
            var result2 = StartExecuteServiceCall<CoreRestoreSettings>(template.BindByName(Uri, parameters), coreRestoreSettings, "POST");
            result2.ContinueWith(t => performanceLogger2.EndMark(tag2));
            return result2;
        }

        /// <summary>
        /// Sends a backup location and returns the ValidationRepositoryDirectory produced by the
        /// service, either by posting to validatexml or by calling
        /// ReadRepositoriesFromBackupSettings in process. The path and the method name differ, so
        /// both must be kept in step when either side changes.
        /// </summary>
        public ValidationRepositoryDirectory ReadRepositoriesFromBackupSettings(ConfigurationBackupLocation configurationBackupLocation)
        {
            var template = new UriTemplate("validatexml");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(configurationBackupLocation);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ReadRepositoriesFromBackupSettings()");
                // The generic overload takes the expected result type. Its value is held in result
                // so that EndMark runs before it is returned.
                var result = ExecuteInMemoryServiceCall<ValidationRepositoryDirectory>("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "ReadRepositoriesFromBackupSettings", restBackupRestoreParameters);
                performanceLogger.EndMark(tag);
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 =  performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ReadRepositoriesFromBackupSettings()");
            // Two type arguments: the first is the result type read back and the second is the
            // body type sent. Swapping them would change both what is sent and what is read.
            var result2 = ExecuteServiceCall<ValidationRepositoryDirectory, ConfigurationBackupLocation>(template.BindByName(Uri, parameters), configurationBackupLocation, "POST");
            performanceLogger2.EndMark(tag2);
            return result2;
        }

        /// <summary>
        /// Asynchronous form returning Task&lt;ValidationRepositoryDirectory&gt;. The caller reads
        /// the result from the returned task, not from the continuation attached to it.
        /// </summary>
        public Task<ValidationRepositoryDirectory> StartReadRepositoriesFromBackupSettings(ConfigurationBackupLocation configurationBackupLocation)
        {
            var template = new UriTemplate("validatexml");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(configurationBackupLocation);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ReadRepositoriesFromBackupSettings()");
                // Passing the result type yields a typed task, which is returned directly so the
                // caller gets the repository directory from it.
                var result = StartExecuteInMemoryServiceCall<ValidationRepositoryDirectory>("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "ReadRepositoriesFromBackupSettings", restBackupRestoreParameters);
                result.ContinueWith(t => performanceLogger.EndMark(tag)); 
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ReadRepositoriesFromBackupSettings()");
            var result2 = StartExecuteServiceCall<ValidationRepositoryDirectory,ConfigurationBackupLocation >(template.BindByName(Uri, parameters), configurationBackupLocation, "POST");
            result2.ContinueWith(t => performanceLogger2.EndMark(tag2));
            return result2;
        }

        /// <summary>
        /// Same shape as ReadRepositoriesFromBackupSettings, but it posts to
        /// o3ePhantomRepositoriesxml and reads back ValidationPhantomRepositoryConfigurations. Here
        /// the in-process method name matches the public method name, while the path does not.
        /// </summary>
        public ValidationPhantomRepositoryConfigurations ReadO3EPhantomRepositoriesFromBackupSettings(ConfigurationBackupLocation configurationBackupLocation)
        {
            var template = new UriTemplate("o3ePhantomRepositoriesxml");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(configurationBackupLocation);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ReadO3EPhantomRepositoriesFromBackupSettings()");
                var result = ExecuteInMemoryServiceCall<ValidationPhantomRepositoryConfigurations>("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "ReadO3EPhantomRepositoriesFromBackupSettings", restBackupRestoreParameters);
                performanceLogger.EndMark(tag);
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 =  performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ReadO3EPhantomRepositoriesFromBackupSettings()");
            // As in the other reading calls, the result type comes first and the body type second.
            var result2 = ExecuteServiceCall<ValidationPhantomRepositoryConfigurations, ConfigurationBackupLocation>(template.BindByName(Uri, parameters), configurationBackupLocation, "POST");
            performanceLogger2.EndMark(tag2);
            return result2;
        }

        /// <summary>
        /// Task form of the phantom repository read. EndMark runs after the task completes, faulted
        /// or not, and the caller reads the configurations from the returned task.
        /// </summary>
        public Task<ValidationPhantomRepositoryConfigurations> StartReadO3EPhantomRepositoriesFromBackupSettings(ConfigurationBackupLocation configurationBackupLocation)
        {
            var template = new UriTemplate("o3ePhantomRepositoriesxml");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(configurationBackupLocation);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ReadO3EPhantomRepositoriesFromBackupSettings()");
                var result = StartExecuteInMemoryServiceCall<ValidationPhantomRepositoryConfigurations>("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "ReadO3EPhantomRepositoriesFromBackupSettings", restBackupRestoreParameters);
                result.ContinueWith(t => performanceLogger.EndMark(tag)); 
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ReadO3EPhantomRepositoriesFromBackupSettings()");
            var result2 = StartExecuteServiceCall<ValidationPhantomRepositoryConfigurations, ConfigurationBackupLocation>(template.BindByName(Uri, parameters), configurationBackupLocation, "POST");
            result2.ContinueWith(t => performanceLogger2.EndMark(tag2));
            return result2;
        }

        /// <summary>
        /// Returns the service's bool verdict for a RepositoryDirectory, which is posted to
        /// validatedirectory or passed to the in-process ValidateRepositoryDirectory. No exception
        /// is caught here, so a failed call throws rather than returning false.
        /// </summary>
        public bool ValidateRepositoryDirectory(RepositoryDirectory directory)
        {
            var template = new UriTemplate("validatedirectory");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(directory);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateRepositoryDirectory()");
                var result = ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "ValidateRepositoryDirectory", restBackupRestoreParameters);
                performanceLogger.EndMark(tag);
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 =  performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateRepositoryDirectory()");
            // The result type is bool and the body type is RepositoryDirectory; the directory
            // itself is the POST body, not a URI parameter.
            var result2 = ExecuteServiceCall<bool, RepositoryDirectory>(template.BindByName(Uri, parameters), directory, "POST");
            performanceLogger2.EndMark(tag2);
            return result2;
        }

        /// <summary>
        /// Task&lt;bool&gt; form: the verdict arrives when the returned task completes, and the
        /// timing span closes through the attached continuation.
        /// </summary>
        public Task<bool> StartValidateRepositoryDirectory(RepositoryDirectory directory)
        {
            var template = new UriTemplate("validatedirectory");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(directory);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateRepositoryDirectory()");
                var result = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "ValidateRepositoryDirectory", restBackupRestoreParameters);
                result.ContinueWith(t => performanceLogger.EndMark(tag)); 
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateRepositoryDirectory()");
            var result2 = StartExecuteServiceCall<bool, RepositoryDirectory>(template.BindByName(Uri, parameters), directory, "POST");
            result2.ContinueWith(t => performanceLogger2.EndMark(tag2));
            return result2;
        }
        
        /// <summary>
        /// Validation with no return value: the location goes to validateCoreConfigurationLocation
        /// or to the in-process method of that name. Because nothing is returned, any failure can
        /// reach the caller only as an exception.
        /// </summary>
        public void ValidateCoreConfigurationLocation(ConfigurationBackupLocation coreConfigurationLocation)
        {
            var template = new UriTemplate("validateCoreConfigurationLocation");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(coreConfigurationLocation);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateCoreConfigurationLocation()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "ValidateCoreConfigurationLocation", restBackupRestoreParameters);
                performanceLogger.EndMark(tag);
                return;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 =  performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateCoreConfigurationLocation()");
            // The single type argument means the body is sent and nothing is read back, matching
            // the void return.
            ExecuteServiceCall<ConfigurationBackupLocation>(template.BindByName(Uri, parameters), coreConfigurationLocation, "POST");
            performanceLogger2.EndMark(tag2);
        }

        /// <summary>
        /// Task form: because the returned task is the call itself, a failed validation surfaces as
        /// a faulted task when awaited.
        /// </summary>
        public Task StartValidateCoreConfigurationLocation(ConfigurationBackupLocation coreConfigurationLocation)
        {
            var template = new UriTemplate("validateCoreConfigurationLocation");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(coreConfigurationLocation);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateCoreConfigurationLocation()");
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "ValidateCoreConfigurationLocation", restBackupRestoreParameters);
                result.ContinueWith(t => performanceLogger.EndMark(tag)); 
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateCoreConfigurationLocation()");
            var result2 = StartExecuteServiceCall<ConfigurationBackupLocation>(template.BindByName(Uri, parameters), coreConfigurationLocation, "POST");
            result2.ContinueWith(t => performanceLogger2.EndMark(tag2));
            return result2;
        }

        /// <summary>
        /// Sends CoreRestoreSettings, held in a parameter named coreConfigurationLocation, to
        /// validateCoreConfigurationVersion or to the in-process method of that name. Like the
        /// location check, it returns nothing, so any failure can only come back as an exception.
        /// </summary>
        public void ValidateCoreConfigurationVersion(CoreRestoreSettings coreConfigurationLocation)
        {
            var template = new UriTemplate("validateCoreConfigurationVersion");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(coreConfigurationLocation);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateCoreConfigurationVersion()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "ValidateCoreConfigurationVersion", restBackupRestoreParameters);
                performanceLogger.EndMark(tag);
                return;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 =  performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateCoreConfigurationVersion()");
            // This check sends CoreRestoreSettings as its body, while the location check sends
            // ConfigurationBackupLocation; the two validators take different payloads.
            ExecuteServiceCall<CoreRestoreSettings>(template.BindByName(Uri, parameters), coreConfigurationLocation, "POST");
            performanceLogger2.EndMark(tag2);
        }

        /// <summary>
        /// Task form of the version check, using the same path, payload and in-process method name.
        /// </summary>
        public Task StartValidateCoreConfigurationVersion(CoreRestoreSettings coreConfigurationLocation)
        {
            var template = new UriTemplate("validateCoreConfigurationVersion");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(coreConfigurationLocation);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateCoreConfigurationVersion()");
                var result = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "ValidateCoreConfigurationVersion", restBackupRestoreParameters);
                result.ContinueWith(t => performanceLogger.EndMark(tag)); 
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.ValidateCoreConfigurationVersion()");
            var result2 = StartExecuteServiceCall<CoreRestoreSettings>(template.BindByName(Uri, parameters), coreConfigurationLocation, "POST");
            result2.ContinueWith(t => performanceLogger2.EndMark(tag2));
            return result2;
        }
        
        /// <summary>
        /// Asks the service whether a core configuration exists at path. The string goes in the
        /// POST body, not the URI, because the template has no placeholder and parameters stays
        /// empty. Over HTTP the types are a bool result and a string body; in process the string is
        /// the single list argument.
        /// </summary>
        public bool CoreConfigurationExists(string path)
        {
            var template = new UriTemplate("coreConfigurationExists");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            // The path is added to the list as given; this method does not check it for null or
            // empty before either branch.
            restBackupRestoreParameters.Add(path);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.CoreConfigurationExists()");
                var result = ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "CoreConfigurationExists", restBackupRestoreParameters);
                performanceLogger.EndMark(tag);
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 =  performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.CoreConfigurationExists()");
            var result2 = ExecuteServiceCall<bool, string>(template.BindByName(Uri, parameters), path, "POST");
            performanceLogger2.EndMark(tag2);
            return result2;
        }
        
        /// <summary>
        /// Task&lt;bool&gt; form of the existence check; the answer is read from the returned task
        /// after it completes.
        /// </summary>
        public Task<bool> StartCoreConfigurationExists(string path)
        {
            var template = new UriTemplate("coreConfigurationExists");
            var parameters = new NameValueCollection();

            var restBackupRestoreParameters = new List<object>();
            restBackupRestoreParameters.Add(path);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.CoreConfigurationExists()");
                var result = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement", "CoreConfigurationExists", restBackupRestoreParameters);
                result.ContinueWith(t => performanceLogger.EndMark(tag)); 
                return result;
            }

            var performanceLogger2 = WebPerformanceLogger.Current;
            var tag2 = performanceLogger2 is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger2.StartMark(tag2, "WCF", "Replay.Core.Contracts.CoreConfigurationBackupRestore.ICoreBackupRestoreManagement.CoreConfigurationExists()");
            // As in every Start call here, the POST is started before the continuation is
            // attached. If the request has already finished, ContinueWith still schedules EndMark
            // on the completed task, so the mark is closed either way.
            var result2 = StartExecuteServiceCall<bool, string>(template.BindByName(Uri, parameters), path, "POST");
            result2.ContinueWith(t => performanceLogger2.EndMark(tag2));
            return result2;
        }
        #endregion
                
    }
}
