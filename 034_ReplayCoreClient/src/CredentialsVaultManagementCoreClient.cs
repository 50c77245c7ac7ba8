/*
 * Forwards credentials vault requests to add, read, update, delete and merge credential accounts,
 * offering each operation as a blocking method and as a Task-returning Start variant. Each service
 * method builds two inputs up front: a UriTemplate with a name-keyed collection of encoded values
 * for the HTTP route, and a positional argument list for the in-process route. The DoInMemoryCalls
 * flag, set at construction, then picks one route per call. The Cached variants ignore that flag
 * and always go over HTTP with a caller-supplied ETag. Every call is bracketed by a
 * StartMark/EndMark pair on the current WebPerformanceLogger, keyed by a per-call measurement id.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Core.Contracts.CredentialsVault;
    using Replay.Profiling;
    using WCFClientBase;
    using StringCollection = Replay.Common.Contracts.CollectionDataContracts.StringCollection;

    /// <summary>
    /// Client proxy for accessing the Core CredentialsVaultManagement WCF service
    /// </summary>
    public class CredentialsVaultManagementCoreClient : ClientBase, ICredentialsVaultManagementCoreClient
    {
        internal CredentialsVaultManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "credentialsVault/"))
        {
            // The non-cached methods below read this flag on every call. As set here, it decides
            // whether a request is dispatched in-process by contract interface and method name, or
            // sent as an HTTP request built from a UriTemplate.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Resets the connection to the wcf server.
        /// </summary>
        public void ResetConnection()
        {
            // Passes the address the operations bind their templates against, which already ends
            // in credentialsVault/, rather than the base uri given to the constructor.
            ResetConnection(Uri);
        }

        #region ICredentialsVaultManagement methods
        
        /// <summary>
        /// Adds an account.
        /// </summary>
        /// <param name="account">The account</param>
        /// <returns>The CredentialsAccountId</returns>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        /// <exception cref="EntityAlreadyExistsFaultCoreException">Thrown when trying to add an account and its name is already present in the vault.</exception>
        public Guid AddAccount(CredentialsAccount account)
        {
            // The template has no variables, so binding it with the empty parameters collection
            // just appends addAccount to Uri. The account travels in the request body, not in the
            // path.
            var uriTemplate = new UriTemplate("addAccount");
            var parameters = new NameValueCollection();
            // The in-process route takes arguments by position, so this list must follow the order
            // of the contract method's parameters. Here that is the single account object.
            var parameterValues = new List<Object>();
            parameterValues.Add(account);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID string becomes the measurement key only when the current logger is
                // a WebPerformanceLoggerImplementation. Any other logger gets an empty id, so no
                // GUID is generated for it, and the same id is handed to both StartMark and
                // EndMark.
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // The third argument is the label the timing is recorded under. The HTTP branch
                // uses the identical label, so both routes report under one name and their timings
                // cannot be told apart by label.
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.AddAccount()");
                // The interface and method are named only by string literals, which the compiler
                // does not check against the contract. They must be kept in step with
                // ICredentialsVaultManagement by hand whenever a contract method is renamed.
                Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "AddAccount", parameterValues);
                // EndMark is reached only when the call returns normally; an exception from the
                // call leaves the method before this line runs.
                performanceLogger.EndMark(measurementId);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.AddAccount()");
                // Sent as PUT with the account as the body. The returned Guid is the value the
                // service hands back for the new account, which callers can pass as the id to
                // GetAccount, DeleteAccount and the other id-based methods.
                Guid result = ExecuteServiceCall<Guid, CredentialsAccount>(uriTemplate.BindByName(Uri, parameters), account, "PUT");
                performanceLogger.EndMark(measurementId);
                return result;
            }
        }

        /// <summary>
        /// Starts the async add account.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <returns>A task performing the operation</returns>
        public Task<Guid> StartAddAccount(CredentialsAccount account)
        {
            // Builds the same route, verb and argument list as AddAccount, so the blocking and
            // Task-returning forms reach the same endpoint. A change to either one must be
            // mirrored in the other.
            var uriTemplate = new UriTemplate("addAccount");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();
            parameterValues.Add(account);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // The mark starts before the task is created, so the recorded span covers the
                // operation from the moment it is issued until the task completes, not just the
                // time to start it.
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.AddAccount()");
                Task<Guid> asyncResult = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "AddAccount", parameterValues);
                // ContinueWith with no options runs its delegate whether the task succeeds, faults
                // or is cancelled, so the mark is closed in each case. The continuation task is
                // discarded and the original task is returned, so callers see the service's Guid
                // or exception, not the logging step.
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.AddAccount()");
                // The same PUT as the blocking form, but the Guid arrives as the task's result
                // instead of a return value, and any failure surfaces when the caller awaits or
                // inspects the task.
                Task<Guid> asyncResult = StartExecuteServiceCall<Guid, CredentialsAccount>(uriTemplate.BindByName(Uri, parameters), account, "PUT");
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
        }

        /// <summary>
        /// Adds multiple accoutns at once.
        /// </summary>
        /// <param name="accounts">The collection of accounts.</param>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        /// <exception cref="EntityAlreadyExistsFaultCoreException">Thrown when trying to add an account and its name is already present in the vault.</exception>
        public void AddAccounts(CredentialsAccountsCollection accounts)
        {
            // This is the bulk counterpart of addAccount: the whole collection goes as one PUT
            // body to addAccounts, so the service receives every account in a single request
            // rather than one request per account.
            var uriTemplate = new UriTemplate("addAccounts");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();
            // The collection is passed as one argument, not spread into the list, because the
            // contract method takes the collection itself as its only parameter.
            parameterValues.Add(accounts);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.AddAccounts()");
                // The non-generic overload is used because nothing is read back from the contract
                // method, which matches the void return of this wrapper.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "AddAccounts", parameterValues);
                performanceLogger.EndMark(measurementId);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.AddAccounts()");
                // The type argument is the body type, not a result type. This is how this
                // no-result PUT differs from the Guid-returning call in AddAccount, which names
                // both.
                ExecuteServiceCall<CredentialsAccountsCollection>(uriTemplate.BindByName(Uri, parameters), accounts, "PUT");
                performanceLogger.EndMark(measurementId);
            }
        }

        /// <summary>
        /// Starts the async add accounts.
        /// </summary>
        /// <param name="accounts">The accoun collection.</param>
        /// <returns>A task performing the operation</returns>
        public Task StartAddAccounts(CredentialsAccountsCollection accounts)
        {
            // Mirrors AddAccounts route for route, so the synchronous and asynchronous bulk adds
            // hit addAccounts with the same PUT body.
            var uriTemplate = new UriTemplate("addAccounts");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();
            parameterValues.Add(accounts);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.AddAccounts()");
                // A plain Task is returned because there is no result. Awaiting it, or reading its
                // Exception, is how a caller learns that the bulk add failed, for example when a
                // name already exists in the vault.
                Task asyncResult = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "AddAccounts", parameterValues);
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.AddAccounts()");
                // The body type argument matches the blocking form, so both send the collection
                // serialized the same way.
                Task asyncResult = StartExecuteServiceCall<CredentialsAccountsCollection>(uriTemplate.BindByName(Uri, parameters), accounts, "PUT");
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
        }

        /// <summary>
        /// Gets an account.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <returns>A credentials account</returns>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        /// <exception cref="EntityDoesNotExistFaultCoreException">Thrown when account cannot be found.</exception>
        public CredentialsAccount GetAccount(string accountId)
        {
            // The accountId placeholder is filled by name from the parameters collection, so the
            // key added below must spell accountId exactly as it appears in the braces. For an id
            // abc, the bound address is Uri followed by account/ and the encoded form of abc.
            var uriTemplate = new UriTemplate("account/{accountId}");
            var parameters = new NameValueCollection();
            // Only the URL copy of the id goes through ParameterEncoder. The in-process list below
            // receives the raw string, so the two routes see the id in different forms, and any
            // normalization must account for both.
            parameters.Add("accountId", ParameterEncoder.Encode(accountId));
            var parameterValues = new List<Object>();
            parameterValues.Add(accountId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccount()");
                // The in-process result is typed as CredentialsAccount by the generic argument,
                // with no wrapping, which is why it can be returned directly.
                var result = ExecuteInMemoryServiceCall<CredentialsAccount>("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "GetAccount", parameterValues);
                performanceLogger.EndMark(measurementId);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccount()");
                // A GET with no body; the id travels only in the bound path, so the verb and the
                // template together identify the account to read.
                var result = ExecuteServiceCall<CredentialsAccount>(uriTemplate.BindByName(Uri, parameters), "GET");
                performanceLogger.EndMark(measurementId);
                return result;
            }
        }
        
        /// <summary>
        /// Starts an async get the account.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <returns>A task performing the operation yielding a credentials account</returns>
        public Task<CredentialsAccount> StartGetAccount(string accountId)
        {
            // Same template and encoding as GetAccount, so the async read targets exactly the
            // address the blocking read does.
            var uriTemplate = new UriTemplate("account/{accountId}");
            var parameters = new NameValueCollection();
            parameters.Add("accountId", ParameterEncoder.Encode(accountId));
            var parameterValues = new List<Object>();
            parameterValues.Add(accountId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccount()");
                // The task is created by the in-process dispatcher with the raw id, and its result
                // is the account itself, not a cached wrapper.
                Task<CredentialsAccount> asyncResult = StartExecuteInMemoryServiceCall<CredentialsAccount>("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "GetAccount", parameterValues);
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccount()");
                // Issued over HTTP with the encoded id in the path; the returned task is the same
                // object whose completion closes the timing mark.
                Task<CredentialsAccount> asyncResult = StartExecuteServiceCall<CredentialsAccount>(uriTemplate.BindByName(Uri, parameters), "GET");
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
        }
        
        
        /// <summary>
        /// Gets an account.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <param name="knownETag">The etag used for caching.</param>
        /// <returns>A credentials account</returns>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        /// <exception cref="EntityDoesNotExistFaultCoreException">Thrown when account cannot be found.</exception>
        public CachedResponse<CredentialsAccount> CachedGetAccount(string accountId, string knownETag)
        {
            // Unlike GetAccount, this method does not consult DoInMemoryCalls and always issues an
            // HTTP GET, so it is never served in-process, even on an instance built for in-memory
            // calls.
            var uriTemplate = new UriTemplate("account/{accountId}");
            var parameters = new NameValueCollection();
            parameters.Add("accountId", ParameterEncoder.Encode(accountId));
            var parameterValues = new List<Object>();
            parameterValues.Add(accountId);

            var performanceLogger = WebPerformanceLogger.Current;
            var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            // The timing is recorded under the plain GetAccount label, so cached and uncached
            // reads of an account share one name in the logger and are aggregated together.
            performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccount()");
            // knownETag is handed to the service call together with the verb, and the result comes
            // back wrapped in CachedResponse rather than as a bare account. How a matching tag is
            // treated is decided inside ExecuteServiceCall.
            var result = ExecuteServiceCall<CredentialsAccount>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(measurementId);
            return result;
        }
        
        /// <summary>
        /// Starts an async get the account.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <param name="knownETag">The etag used for caching.</param>
        /// <returns>A task performing the operation yielding a credentials account</returns>
        public Task<CachedResponse<CredentialsAccount>> StartCachedGetAccount(string accountId, string knownETag)
        {
            // Uses the same account/{accountId} template as the uncached reads, so a cached and an
            // uncached call for one id resolve to the same address.
            var uriTemplate = new UriTemplate("account/{accountId}");
            var parameters = new NameValueCollection();
            parameters.Add("accountId", ParameterEncoder.Encode(accountId));
            var parameterValues = new List<Object>();
            parameterValues.Add(accountId);

            var performanceLogger = WebPerformanceLogger.Current;
            var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccount()");
            // The task is typed as CachedResponse of CredentialsAccount while the type argument is
            // just CredentialsAccount, so this overload produces the wrapper itself once an ETag
            // is supplied.
            Task<CachedResponse<CredentialsAccount>> asyncResult = StartExecuteServiceCall<CredentialsAccount>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            // As in the other Start methods, the mark closes on any completion and the returned
            // task is the service task, so a cached hit and a full fetch are timed alike.
            asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
            return asyncResult;
        }
        
        /// <summary>
        /// gets all accounts.
        /// </summary>
        /// <returns>a collection of all the accounts</returns>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        public CredentialsAccountsCollection GetAllAccounts()
        {
            // There are no template variables and no arguments: binding yields Uri plus accounts,
            // and the empty argument list matches a contract method that takes no parameters.
            var uriTemplate = new UriTemplate("accounts");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAllAccounts()");
                // The in-process call is made with an empty argument list, so the dispatcher must
                // resolve GetAllAccounts as the parameterless method.
                var result = ExecuteInMemoryServiceCall<CredentialsAccountsCollection>("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "GetAllAccounts", parameterValues);
                performanceLogger.EndMark(measurementId);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAllAccounts()");
                // A GET on accounts with no body. The whole collection comes back in one response,
                // so its size grows with the number of accounts in the vault.
                var result = ExecuteServiceCall<CredentialsAccountsCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
                performanceLogger.EndMark(measurementId);
                return result;
            }
        }
        
        /// <summary>
        /// Starts an async get all accounts.
        /// </summary>
        /// <returns>A task performing the operation yielding a collection of all the accounts.</returns>
        public Task<CredentialsAccountsCollection> StartGetAllAccounts()
        {
            // Mirrors GetAllAccounts: the same empty bindings and the same parameterless
            // in-process call, returned as a task.
            var uriTemplate = new UriTemplate("accounts");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAllAccounts()");
                // The task's result is the full collection typed as CredentialsAccountsCollection,
                // the same type the blocking form returns.
                Task<CredentialsAccountsCollection> asyncResult = StartExecuteInMemoryServiceCall<CredentialsAccountsCollection>("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "GetAllAccounts", parameterValues);
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAllAccounts()");
                // Over HTTP the same accounts GET is issued, and the caller receives the
                // collection when the task completes.
                Task<CredentialsAccountsCollection> asyncResult = StartExecuteServiceCall<CredentialsAccountsCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
        }
        
        
        /// <summary>
        /// gets all accounts.
        /// </summary>
        /// <param name="knownETag">The etag used for caching.</param>
        /// <returns>a collection of all the accounts</returns>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        public CachedResponse<CredentialsAccountsCollection> CachedGetAllAccounts(string knownETag)
        {
            // Like the other Cached methods, this skips the DoInMemoryCalls branch entirely and
            // always goes over HTTP to accounts.
            var uriTemplate = new UriTemplate("accounts");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();

            var performanceLogger = WebPerformanceLogger.Current;
            var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            // Shares the GetAllAccounts label with the uncached forms, so all list reads are timed
            // under one name.
            performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAllAccounts()");
            // The caller's ETag is forwarded with the GET, and the collection comes back inside
            // CachedResponse rather than as a bare collection.
            var result = ExecuteServiceCall<CredentialsAccountsCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(measurementId);
            return result;
        }
        
        /// <summary>
        /// Starts an async get all accounts.
        /// </summary>
        /// <param name="knownETag">The etag used for caching.</param>
        /// <returns>A task performing the operation yielding a collection of all the accounts.</returns>
        public Task<CachedResponse<CredentialsAccountsCollection>> StartCachedGetAllAccounts(string knownETag)
        {
            // Same empty bindings as CachedGetAllAccounts, so the cached list read targets the
            // accounts address whether blocking or async.
            var uriTemplate = new UriTemplate("accounts");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();

            var performanceLogger = WebPerformanceLogger.Current;
            var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAllAccounts()");
            // The task type wraps the collection in CachedResponse, while the type argument names
            // only the payload type.
            Task<CachedResponse<CredentialsAccountsCollection>> asyncResult = StartExecuteServiceCall<CredentialsAccountsCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
            return asyncResult;
        }
        
        
        /// <summary>
        /// Gets the related systems to an account
        /// </summary>
        /// <param name="accountId">The account identifier</param>
        /// <returns>A CredentialsAccountConnectedSystemsCollection</returns>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        /// <exception cref="EntityDoesNotExistFaultCoreException">Thrown when account cannot be found.</exception>
        public CredentialsAccountConnectedSystemsCollection GetAccountRelatedSystems(string accountId)
        {
            // Uses the accountSystems path, not account, so the same id addresses a different
            // resource. For an id abc, the bound address ends in accountSystems/ followed by the
            // encoded abc.
            var uriTemplate = new UriTemplate("accountSystems/{accountId}");
            var parameters = new NameValueCollection();
            // Encoded only for the URL; the raw id goes into the positional list below for the
            // in-process route.
            parameters.Add("accountId", ParameterEncoder.Encode(accountId));
            var parameterValues = new List<Object>();
            parameterValues.Add(accountId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccountRelatedSystems()");
                // The in-process result is the connected systems collection, dispatched by the
                // GetAccountRelatedSystems method name.
                var result = ExecuteInMemoryServiceCall<CredentialsAccountConnectedSystemsCollection>("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "GetAccountRelatedSystems", parameterValues);
                performanceLogger.EndMark(measurementId);
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccountRelatedSystems()");
                // A GET with the id in the path; no body is sent.
                var result = ExecuteServiceCall<CredentialsAccountConnectedSystemsCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
                performanceLogger.EndMark(measurementId);
                return result;
            }
        }

        /// <summary>
        /// Starts the async get account related systems.
        /// </summary>
        /// <param name="accountId">The account identifier.</param>
        /// <returns>A task performing the operation yielding a credentials account connected systems collection</returns>
        public Task<CredentialsAccountConnectedSystemsCollection> StartGetAccountRelatedSystems(string accountId)
        {
            // Builds the identical accountSystems binding as the blocking form, so both resolve to
            // one address for a given id.
            var uriTemplate = new UriTemplate("accountSystems/{accountId}");
            var parameters = new NameValueCollection();
            parameters.Add("accountId", ParameterEncoder.Encode(accountId));
            var parameterValues = new List<Object>();
            parameterValues.Add(accountId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccountRelatedSystems()");
                // The task yields the connected systems collection from the in-process service
                // once it completes.
                Task<CredentialsAccountConnectedSystemsCollection> asyncResult = StartExecuteInMemoryServiceCall<CredentialsAccountConnectedSystemsCollection>("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "GetAccountRelatedSystems", parameterValues);
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccountRelatedSystems()");
                // The HTTP task carries the same GET, and its completion closes the timing mark
                // started just above.
                Task<CredentialsAccountConnectedSystemsCollection> asyncResult = StartExecuteServiceCall<CredentialsAccountConnectedSystemsCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
        }
        
        /// <summary>
        /// Gets the related systems to an account
        /// </summary>
        /// <param name="accountId">The account identifier</param>
        /// <param name="knownETag">The etag used for caching.</param>
        /// <returns>A CredentialsAccountConnectedSystemsCollection</returns>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        /// <exception cref="EntityDoesNotExistFaultCoreException">Thrown when account cannot be found.</exception>
        public CachedResponse<CredentialsAccountConnectedSystemsCollection> CachedGetAccountRelatedSystems(string accountId, string knownETag)
        {
            // Always goes over HTTP with the ETag; the DoInMemoryCalls flag is not read here.
            var uriTemplate = new UriTemplate("accountSystems/{accountId}");
            var parameters = new NameValueCollection();
            parameters.Add("accountId", ParameterEncoder.Encode(accountId));
            var parameterValues = new List<Object>();
            parameterValues.Add(accountId);

            var performanceLogger = WebPerformanceLogger.Current;
            var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            // Timed under the same GetAccountRelatedSystems label as the uncached forms.
            performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccountRelatedSystems()");
            // The known tag accompanies the GET, and the collection returns wrapped in
            // CachedResponse.
            var result = ExecuteServiceCall<CredentialsAccountConnectedSystemsCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(measurementId);
            return result;
        }

        /// <summary>
        /// Starts the async get account related systems.
        /// </summary>
        /// <param name="accountId">The account identifier.</param>
        /// <param name="knownETag">The etag used for caching.</param>
        /// <returns>A task performing the operation yielding a credentials account connected systems collection</returns>
        public Task<CachedResponse<CredentialsAccountConnectedSystemsCollection>> StartCachedGetAccountRelatedSystems(string accountId, string knownETag)
        {
            // Same accountSystems binding as the other related-systems reads, so cached and
            // uncached calls for one id share an address.
            var uriTemplate = new UriTemplate("accountSystems/{accountId}");
            var parameters = new NameValueCollection();
            parameters.Add("accountId", ParameterEncoder.Encode(accountId));
            var parameterValues = new List<Object>();
            parameterValues.Add(accountId);

            var performanceLogger = WebPerformanceLogger.Current;
            var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
            performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.GetAccountRelatedSystems()");
            // The task is typed with CachedResponse around the collection, produced by the
            // ETag-taking overload.
            Task<CachedResponse<CredentialsAccountConnectedSystemsCollection>> asyncResult = StartExecuteServiceCall<CredentialsAccountConnectedSystemsCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
            asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
            return asyncResult;
        }

        /// <summary>
        /// Updates an account.
        /// </summary>
        /// <param name="account">The account data.</param>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        /// <exception cref="EntityDoesNotExistFaultCoreException">Thrown when account cannot be found.</exception>
        public void UpdateAccount(CredentialsAccount account)
        {
            // The account goes in the body, not the path, so the record to change is identified by
            // data inside the account object rather than by a URL id. The route updateAccount has
            // no variables.
            var uriTemplate = new UriTemplate("updateAccount");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();
            parameterValues.Add(account);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                // Logged under UpdateAccount, distinct from the AddAccount label, even though both
                // send an account object.
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.UpdateAccount()");
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "UpdateAccount", parameterValues);
                performanceLogger.EndMark(measurementId);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.UpdateAccount()");
                // Uses PUT like AddAccount, but on updateAccount. The verb alone does not tell
                // insert from update here; the path does.
                ExecuteServiceCall<CredentialsAccount>(uriTemplate.BindByName(Uri, parameters), account, "PUT");
                performanceLogger.EndMark(measurementId);
            }
        }

        /// <summary>
        /// Starts an async update account.
        /// </summary>
        /// <param name="account">The account data.</param>
        /// <returns>A task performing the operation</returns>
        public Task StartUpdateAccount(CredentialsAccount account)
        {
            // Mirrors UpdateAccount's route and argument list, so the async update reaches the
            // same updateAccount endpoint with the same body.
            var uriTemplate = new UriTemplate("updateAccount");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();
            parameterValues.Add(account);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.UpdateAccount()");
                Task asyncResult = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "UpdateAccount", parameterValues);
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.UpdateAccount()");
                // Returns the service task directly; a failure such as an account that cannot be
                // found surfaces when the caller awaits it.
                Task asyncResult = StartExecuteServiceCall<CredentialsAccount>(uriTemplate.BindByName(Uri, parameters), account, "PUT");
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
        }
        
        /// <summary>
        /// Update a collection of accounts.
        /// </summary>
        /// <param name="accounts">The accounts data.</param>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        /// <exception cref="EntityDoesNotExistFaultCoreException">Thrown when account cannot be found.</exception>
        public void UpdateAccounts(CredentialsAccountsCollection accounts)
        {
            // This is the bulk form of updateAccount: the whole collection is sent as one PUT body
            // to updateAccounts, so every account in it is updated by a single request.
            var uriTemplate = new UriTemplate("updateAccounts");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();
            parameterValues.Add(accounts);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.UpdateAccounts()");
                // The collection is passed as one positional argument to match the contract
                // method's single parameter.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "UpdateAccounts", parameterValues);
                performanceLogger.EndMark(measurementId);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.UpdateAccounts()");
                // The type argument is the body type, so the collection is serialized as the
                // request body with no result read back.
                ExecuteServiceCall<CredentialsAccountsCollection>(uriTemplate.BindByName(Uri, parameters), accounts, "PUT");
                performanceLogger.EndMark(measurementId);
            }
        }

        /// <summary>
        /// Starts the async update accounts.
        /// </summary>
        /// <param name="accounts">The accounts.</param>
        /// <returns>A task performing the operation</returns>
        public Task StartUpdateAccounts(CredentialsAccountsCollection accounts)
        {
            // Same route and body as UpdateAccounts, so the blocking and async bulk updates stay
            // interchangeable.
            var uriTemplate = new UriTemplate("updateAccounts");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();
            parameterValues.Add(accounts);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.UpdateAccounts()");
                // Dispatched in-process by name with the collection as its only argument; the task
                // has no result value.
                Task asyncResult = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "UpdateAccounts", parameterValues);
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.UpdateAccounts()");
                // Returns the PUT task directly; the timing mark closes on its completion whatever
                // the outcome.
                Task asyncResult = StartExecuteServiceCall<CredentialsAccountsCollection>(uriTemplate.BindByName(Uri, parameters), accounts, "PUT");
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
        }
        
        /// <summary>
        /// removes an account.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        /// <exception cref="EntityDoesNotExistFaultCoreException">Thrown when account cannot be found.</exception>
        public void DeleteAccount(string accountId)
        {
            // The id is placed in the path and the request is sent as POST with no body, not as an
            // HTTP DELETE, so the endpoint handles removal through POST on
            // removeAccount/{accountId}.
            var uriTemplate = new UriTemplate("removeAccount/{accountId}");
            var parameters = new NameValueCollection();
            // The encoded id fills the removeAccount placeholder, while the raw id goes into the
            // positional list for the in-process call.
            parameters.Add("accountId", ParameterEncoder.Encode(accountId));
            var parameterValues = new List<Object>();
            parameterValues.Add(accountId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.DeleteAccount()");
                // In-process deletion is dispatched by the DeleteAccount name with the raw id as
                // the only argument.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "DeleteAccount", parameterValues);
                performanceLogger.EndMark(measurementId);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.DeleteAccount()");
                // This overload takes only the address and verb, with no body type argument,
                // because the id already travels in the URL.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
                performanceLogger.EndMark(measurementId);
            }
        }

        /// <summary>
        /// Starts an async remove an account.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <returns>A task performing the operation</returns>
        public Task StartDeleteAccount(string accountId)
        {
            // Builds the same removeAccount binding as DeleteAccount, so both forms remove through
            // the same address.
            var uriTemplate = new UriTemplate("removeAccount/{accountId}");
            var parameters = new NameValueCollection();
            parameters.Add("accountId", ParameterEncoder.Encode(accountId));
            var parameterValues = new List<Object>();
            parameterValues.Add(accountId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.DeleteAccount()");
                // The in-process task has no result; its completion, successful or not, closes the
                // timing mark.
                Task asyncResult = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "DeleteAccount", parameterValues);
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.DeleteAccount()");
                // Same body-less POST as the blocking form, returned as a task.
                Task asyncResult = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
        }

        /// <summary>
        /// remove accounts.
        /// </summary>
        /// <param name="accountIds">The accounts ids.</param>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        /// <exception cref="EntityDoesNotExistFaultCoreException">Thrown when accounts cannot be found.</exception>
        public void DeleteAccounts(StringCollection accountIds)
        {
            // StringCollection here is the alias from the using block, meaning the data contract
            // collection from Replay.Common.Contracts, not
            // System.Collections.Specialized.StringCollection, which is also imported. The alias
            // is what keeps the name from being ambiguous.
            var uriTemplate = new UriTemplate("removeAccounts");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();
            // The whole id collection is one positional argument, matching a contract method that
            // takes the collection rather than separate ids.
            parameterValues.Add(accountIds);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.DeleteAccounts()");
                // In-process bulk deletion is dispatched by the DeleteAccounts name with the
                // collection as its only argument.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "DeleteAccounts", parameterValues);
                performanceLogger.EndMark(measurementId);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.DeleteAccounts()");
                // Unlike DeleteAccount, the ids go as a POST body to removeAccounts, so any number
                // of ids share one request, and an empty collection still results in a call.
                ExecuteServiceCall<StringCollection>(uriTemplate.BindByName(Uri, parameters), accountIds, "POST");
                performanceLogger.EndMark(measurementId);
            }
        }

        /// <summary>
        /// Starts an async remove accounts.
        /// </summary>
        /// <param name="accountIds">The accounts ids.</param>
        /// <returns>A task performing the operation</returns>
        public Task StartDeleteAccounts(StringCollection accountIds)
        {
            // Same removeAccounts route and collection body as DeleteAccounts, so both bulk
            // deletes behave alike.
            var uriTemplate = new UriTemplate("removeAccounts");
            var parameters = new NameValueCollection();
            var parameterValues = new List<Object>();
            parameterValues.Add(accountIds);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.DeleteAccounts()");
                // Returns the in-process task, which has no result; callers check it for failure
                // such as ids that cannot be found.
                Task asyncResult = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "DeleteAccounts", parameterValues);
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.DeleteAccounts()");
                // The body type argument is the aliased StringCollection, so the ids are
                // serialized as the data contract collection.
                Task asyncResult = StartExecuteServiceCall<StringCollection>(uriTemplate.BindByName(Uri, parameters), accountIds, "POST");
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
        }
        
        /// <summary>
        /// merges two accounts.
        /// </summary>
        /// <param name="sourceAccountId">The source account id.</param>
        /// <param name="targetAccountId">The target account id.</param>
        /// <exception cref="OperationFailedFaultCoreException">Generic exception wrapper over anything that went wrong executing the operation</exception>
        /// <exception cref="EntityDoesNotExistFaultCoreException">Thrown when account cannot be found.</exception>
        public void MergeAccounts(string sourceAccountId, string targetAccountId)
        {
            // Two variables are bound by name, so the order of the entries in the collection does
            // not matter for the URL. A source s1 and a target t1 give mergeAccounts/s1/t1.
            var uriTemplate = new UriTemplate("mergeAccounts/{sourceAccountId}/{targetAccountId}");
            var parameters = new NameValueCollection();
            parameters.Add("sourceAccountId", ParameterEncoder.Encode(sourceAccountId));
            parameters.Add("targetAccountId", ParameterEncoder.Encode(targetAccountId));
            var parameterValues = new List<Object>();
            // Order does matter here, because the in-process route passes arguments by position.
            // Source must come before target to line up with the contract method; swapping these
            // two adds would reverse the merge direction on the in-memory route only.
            parameterValues.Add(sourceAccountId);
            parameterValues.Add(targetAccountId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.MergeAccounts()");
                // Dispatched in-process by the MergeAccounts name with source and target in that
                // order.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "MergeAccounts", parameterValues);
                performanceLogger.EndMark(measurementId);
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.MergeAccounts()");
                // A POST with no body; both ids travel in the path, so the direction of the merge
                // is fixed by their slots in the template.
                ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
                performanceLogger.EndMark(measurementId);
            }
        }

        /// <summary>
        /// Starts an async merge of two accounts.
        /// </summary>
        /// <param name="sourceAccountId">The source account id.</param>
        /// <param name="targetAccountId">The target account id.</param>
        /// <returns>A task performing the operation</returns>
        public Task StartMergeAccounts(string sourceAccountId, string targetAccountId)
        {
            // The same two-variable template as MergeAccounts, so the async merge addresses the
            // same source and target path.
            var uriTemplate = new UriTemplate("mergeAccounts/{sourceAccountId}/{targetAccountId}");
            var parameters = new NameValueCollection();
            parameters.Add("sourceAccountId", ParameterEncoder.Encode(sourceAccountId));
            parameters.Add("targetAccountId", ParameterEncoder.Encode(targetAccountId));
            var parameterValues = new List<Object>();
            // The positional order must match MergeAccounts, source then target, for the
            // in-process route to merge in the same direction.
            parameterValues.Add(sourceAccountId);
            parameterValues.Add(targetAccountId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.MergeAccounts()");
                // The in-process task has no result; its completion closes the timing mark under
                // the MergeAccounts label.
                Task asyncResult = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement", "MergeAccounts", parameterValues);
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var measurementId = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(measurementId, "WCF", "Replay.Core.Contracts.CredentialsVault.ICredentialsVaultManagement.MergeAccounts()");
                // Same body-less POST as the blocking form. The returned task is the service task,
                // so a missing account surfaces to whoever awaits it.
                Task asyncResult = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
                asyncResult.ContinueWith(t => performanceLogger.EndMark(measurementId));
                return asyncResult;
            }
        }
        #endregion
    }
}
