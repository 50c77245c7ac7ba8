/*
 * Sends Azure Resource Manager requests to a management service rooted at armmanagement/ under the
 * client's address: subscriptions, locations, resource groups, networks, storage accounts, account
 * metadata, containers, folders, VM sizes and disks, plus credential and deployment validation and
 * a forced VM deployment. Each operation comes in two forms, a blocking one and a Start-prefixed
 * one that returns a Task. Both forms build a path template and an argument list, then branch on
 * DoInMemoryCalls. When it is true, ExecuteInMemoryServiceCall receives the contract interface
 * name, the method name and the argument list; otherwise the single request object is sent as the
 * body of an HTTP call to the bound path. A WebPerformanceLogger mark under the WCF category is
 * opened before either route and closed once the call returns or its task completes.
 */
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Cloud.Credentials;
using Replay.Common.Contracts.Cloud.Metadata;
using Replay.Common.Contracts.Cloud.WindowsAzure;
using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
using Replay.Profiling;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using WCFClient.Contracts;
using WCFClientBase;
using Microsoft.Http;
using StringCollection = Replay.Common.Contracts.CollectionDataContracts.StringCollection;

namespace Replay.Core.Client
{
    /// <summary>
    /// AzureManagement reverse proxy
    /// </summary>
    public class AzureManagementCoreClient : ClientBase, IAzureManagementCoreClient
    {
        internal AzureManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, @"armmanagement/"))
        {
            // Every operation reads this flag when it is invoked rather than caching it. The
            // choice between the in-memory route and the HTTP route is therefore made afresh on
            // each call.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        /// <summary>
        /// Delegates to the Uri overload with base.Uri, the same address every operation below
        /// binds its path against, so callers need not keep the address themselves.
        /// </summary>
        public void ResetConnection()
        {
                  this.ResetConnection(base.Uri);
        }


        /// <summary>
        /// Gets the subscriptions.
        /// </summary>
        /// <param name="credentials">The credentials.</param>
        /// <returns></returns>
        public NamedValueCollection GetSubscriptions(WindowsAzureResourceManagerCredentials credentials)
        {
            UriTemplate uriTemplate = new UriTemplate("getSubscriptionIds");
            NameValueCollection parameters = new NameValueCollection();
            // The list mirrors the contract method's parameter list and is what the in-memory
            // route receives. The HTTP route instead sends the credentials object itself as the
            // request body.
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(credentials);
            // Both branches record under the same performance label, so the label alone does not
            // show which route served a call.
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                // Only a WebPerformanceLoggerImplementation instance gets a fresh GUID string as
                // its tag. That gives this call's StartMark and EndMark a key that no concurrent
                // call shares. Any other logger type receives string.Empty for both marks.
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                // StartMark takes three values: the tag, the category WCF, and a label made of the
                // contract's full name, the method name and a pair of parentheses. EndMark later
                // needs only the tag to close the same mark.
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetSubscriptions()");
                NamedValueCollection response = ExecuteInMemoryServiceCall<NamedValueCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetSubscriptions", arguments);
                // Runs only once the in-memory call has returned a value, so the mark spans the
                // whole service execution on this thread.
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetSubscriptions()");
                // The first type argument matches the variable receiving the reply and the second
                // matches the body, here NamedValueCollection and
                // WindowsAzureResourceManagerCredentials, sent with POST.
                NamedValueCollection response = ExecuteServiceCall<NamedValueCollection, WindowsAzureResourceManagerCredentials>(uriTemplate.BindByName(base.Uri, parameters), credentials, @"POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of GetSubscriptions. It uses the same path, body, contract name and
        /// performance label, but it gets a Task from the service call and closes the mark from a
        /// continuation rather than inline.
        /// </summary>
        public Task<NamedValueCollection> StartGetSubscriptions(WindowsAzureResourceManagerCredentials credentials)
        {
            UriTemplate uriTemplate = new UriTemplate("getSubscriptionIds");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(credentials);
            if (DoInMemoryCalls)
            {
                // performanceLogger and tag are locals captured by the continuation below. EndMark
                // therefore goes to the logger instance and tag read here, even if
                // WebPerformanceLogger.Current changes before the task finishes.
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetSubscriptions()");
                var response = StartExecuteInMemoryServiceCall<NamedValueCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetSubscriptions", arguments);
                // ContinueWith with no options runs after the task finishes in any state:
                // completed, faulted or canceled. The mark is therefore closed on failure as well.
                // The continuation never touches t.Result, so it raises nothing itself.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                // The service task is returned, not the continuation. The caller sees the service
                // result or exception directly, and nothing orders the EndMark continuation
                // against continuations the caller attaches later.
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetSubscriptions()");
                // Same POST as the blocking variant, started through StartExecuteServiceCall. The
                // returned Task<NamedValueCollection> carries the deserialized reply.
                var response = StartExecuteServiceCall<NamedValueCollection, WindowsAzureResourceManagerCredentials>(uriTemplate.BindByName(base.Uri, parameters), credentials, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Gets the storage account.
        /// </summary>
        /// <param name="azureRequest">The azure request.</param>
        /// <returns></returns>
        public StorageAccountProperties GetStorageAccount(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            // The path getLocationRegionNameForStorageAccount shares no wording with the contract
            // method GetStorageAccount. The HTTP and in-memory routes are keyed by different
            // strings, and both must stay in step with the service.
            UriTemplate uriTemplate = new UriTemplate("getLocationRegionNameForStorageAccount");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // The AzureRequest is the only argument. On the in-memory route it is the sole list
            // entry, and on the HTTP route it is serialized as the POST body.
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetStorageAccount()");
                // The target is named by two plain strings, the interface's full name and the
                // method name. The compiler cannot check them, so a misspelt or renamed method
                // shows up only when the call is made.
                StorageAccountProperties response = ExecuteInMemoryServiceCall<StorageAccountProperties>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetStorageAccount", arguments);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetStorageAccount()");
                // Response type StorageAccountProperties, body type AzureRequest. The verb is
                // POST, as in every operation in this class except
                // GetDisksAvailableForVirtualMachineDeployment, which uses PUT.
                StorageAccountProperties response = ExecuteServiceCall<StorageAccountProperties, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of GetStorageAccount. The mark opens synchronously here and closes
        /// whenever the returned task reaches a final state.
        /// </summary>
        public Task<StorageAccountProperties> StartGetStorageAccount(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            UriTemplate uriTemplate = new UriTemplate("getLocationRegionNameForStorageAccount");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetStorageAccount()");
                var response = StartExecuteInMemoryServiceCall<StorageAccountProperties>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetStorageAccount", arguments);
                // If the task has already finished by the time this line attaches the
                // continuation, ContinueWith schedules EndMark straight away.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetStorageAccount()");
                // The HTTP request is started here, and its Task<StorageAccountProperties> is
                // returned to the caller unchanged.
                var response = StartExecuteServiceCall<StorageAccountProperties, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Gets the locations.
        /// </summary>
        /// <param name="azureRequest">The azure request.</param>
        /// <returns></returns>
        public NamedValueCollection GetLocations(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            // The path getLocations matches the contract method name apart from the case of its
            // first letter. It returns a NamedValueCollection, the same type GetSubscriptions
            // returns, but it takes an AzureRequest rather than bare credentials.
            UriTemplate uriTemplate = new UriTemplate("getLocations");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // For the in-memory route, the argument order in this list stands in for the contract
            // method's parameter order. This operation has a single parameter.
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetLocations()");
                // The generic argument is the expected result type of the in-memory call,
                // NamedValueCollection, matching the HTTP branch's response type.
                NamedValueCollection response = ExecuteInMemoryServiceCall<NamedValueCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetLocations", arguments);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetLocations()");
                NamedValueCollection response = ExecuteServiceCall<NamedValueCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of GetLocations, built the same way, with the mark ended by a
        /// continuation on the service task.
        /// </summary>
        public Task<NamedValueCollection> StartGetLocations(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            UriTemplate uriTemplate = new UriTemplate("getLocations");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetLocations()");
                var response = StartExecuteInMemoryServiceCall<NamedValueCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetLocations", arguments);
                // The continuation only ends the mark. A faulted request's exception stays on the
                // returned task for the caller to observe.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetLocations()");
                // Starts the POST to getLocations and returns its task, so no blocking happens in
                // this method.
                var response = StartExecuteServiceCall<NamedValueCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Gets the resource groups.
        /// </summary>
        /// <param name="azureRequest">The azure request.</param>
        /// <returns></returns>
        public StringCollection GetResourceGroups(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            // StringCollection here is the alias declared at the top of the file for
            // Replay.Common.Contracts.CollectionDataContracts.StringCollection. It is not
            // System.Collections.Specialized.StringCollection, which the
            // System.Collections.Specialized import would otherwise make ambiguous.
            UriTemplate uriTemplate = new UriTemplate("getResourceGroups");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // The AzureRequest is placed in the list for the in-memory route. The HTTP branch uses
            // the same object directly as its body.
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetResourceGroups()");
                // The in-memory result is typed as the aliased contract collection, so both
                // branches hand the caller the same StringCollection type.
                StringCollection response = ExecuteInMemoryServiceCall<StringCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetResourceGroups", arguments);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetResourceGroups()");
                // POSTs the AzureRequest to getResourceGroups and reads the reply as the aliased
                // StringCollection.
                StringCollection response = ExecuteServiceCall<StringCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of GetResourceGroups. It returns Task&lt;StringCollection&gt; under
        /// the same alias.
        /// </summary>
        public Task<StringCollection> StartGetResourceGroups(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            UriTemplate uriTemplate = new UriTemplate("getResourceGroups");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetResourceGroups()");
                // The in-memory call is started rather than awaited. Its task is both watched by
                // the continuation and handed back to the caller.
                var response = StartExecuteInMemoryServiceCall<StringCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetResourceGroups", arguments);
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetResourceGroups()");
                // Starts the HTTP POST and returns its task. EndMark fires when that task
                // finishes, whatever its outcome.
                var response = StartExecuteServiceCall<StringCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Gets the virtual networks.
        /// </summary>
        /// <param name="azureRequest">The azure request.</param>
        /// <returns></returns>
        public StringCollection GetVirtualNetworks(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            // Same shape as GetResourceGroups: an AzureRequest goes in and an aliased
            // StringCollection comes out. It is sent to the getVirtualNetworks path and the
            // GetVirtualNetworks contract method.
            UriTemplate uriTemplate = new UriTemplate("getVirtualNetworks");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // The single request object feeds both routes: as the only list entry for the
            // in-memory route, and as the serialized body for HTTP.
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetVirtualNetworks()");
                // Contract interface and method are named by strings, so this call binds to
                // GetVirtualNetworks only at run time.
                StringCollection response = ExecuteInMemoryServiceCall<StringCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetVirtualNetworks", arguments);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetVirtualNetworks()");
                // POST to base.Uri plus getVirtualNetworks. The reply is deserialized into the
                // aliased StringCollection.
                StringCollection response = ExecuteServiceCall<StringCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of GetVirtualNetworks. The label passed to StartMark matches the
        /// blocking form, so both forms record under one name.
        /// </summary>
        public Task<StringCollection> StartGetVirtualNetworks(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            UriTemplate uriTemplate = new UriTemplate("getVirtualNetworks");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetVirtualNetworks()");
                var response = StartExecuteInMemoryServiceCall<StringCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetVirtualNetworks", arguments);
                // EndMark runs from a continuation that executes after the task ends, on whatever
                // thread the default scheduler picks, not the caller's.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetVirtualNetworks()");
                // Starts the HTTP POST; the caller receives its Task<StringCollection>.
                var response = StartExecuteServiceCall<StringCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Gets the available storage accounts.
        /// </summary>
        /// <param name="azureRequest">The azure request.</param>
        /// <returns></returns>
        public StorageAccountInfoCollection GetAvailableStorageAccounts(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            // The path azureResourceManagerRequest shares no wording with
            // GetAvailableStorageAccounts. Changing that literal changes which endpoint answers
            // the HTTP route, while the in-memory route is unaffected.
            UriTemplate uriTemplate = new UriTemplate("azureResourceManagerRequest");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // For the in-memory route this list is the whole call payload. The HTTP route ignores
            // it and serializes the request object directly.
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAvailableStorageAccounts()");
                // The in-memory result is typed StorageAccountInfoCollection, a different type
                // from the single StorageAccountProperties that GetStorageAccount returns.
                StorageAccountInfoCollection response = ExecuteInMemoryServiceCall<StorageAccountInfoCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetAvailableStorageAccounts", arguments);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAvailableStorageAccounts()");
                // POSTs the AzureRequest and deserializes a StorageAccountInfoCollection from the
                // reply.
                StorageAccountInfoCollection response = ExecuteServiceCall<StorageAccountInfoCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of GetAvailableStorageAccounts, with the same
        /// azureResourceManagerRequest path and contract name.
        /// </summary>
        public Task<StorageAccountInfoCollection> StartGetAvailableStorageAccounts(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            UriTemplate uriTemplate = new UriTemplate("azureResourceManagerRequest");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAvailableStorageAccounts()");
                var response = StartExecuteInMemoryServiceCall<StorageAccountInfoCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetAvailableStorageAccounts", arguments);
                // Closing the mark in a continuation keeps the measurement from ending before the
                // asynchronous call itself has finished.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAvailableStorageAccounts()");
                // Starts the POST to azureResourceManagerRequest and returns the task unchanged.
                var response = StartExecuteServiceCall<StorageAccountInfoCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Gets the azure account metadata.
        /// </summary>
        /// <param name="azureRequest">The azure request.</param>
        /// <returns></returns>
        public AzureAccountMetadata GetAzureAccountMetadata(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            // The path is accountMetadataRequest, while the in-memory route uses the method name
            // GetAzureAccountMetadata. The reply type, AzureAccountMetadata, comes from the
            // Cloud.Metadata namespace imported above.
            UriTemplate uriTemplate = new UriTemplate("accountMetadataRequest");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // One AzureRequest entry, matching the contract method's single parameter.
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAzureAccountMetadata()");
                // The mark opened just above is closed immediately after this call returns its
                // AzureAccountMetadata.
                AzureAccountMetadata response = ExecuteInMemoryServiceCall<AzureAccountMetadata>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetAzureAccountMetadata", arguments);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAzureAccountMetadata()");
                // POST with the AzureRequest body. The response type AzureAccountMetadata is the
                // first generic argument.
                AzureAccountMetadata response = ExecuteServiceCall<AzureAccountMetadata, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of GetAzureAccountMetadata, returning
        /// Task&lt;AzureAccountMetadata&gt;.
        /// </summary>
        public Task<AzureAccountMetadata> StartGetAzureAccountMetadata(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            UriTemplate uriTemplate = new UriTemplate("accountMetadataRequest");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAzureAccountMetadata()");
                var response = StartExecuteInMemoryServiceCall<AzureAccountMetadata>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetAzureAccountMetadata", arguments);
                // The continuation's own task is discarded. Only the service task returned below
                // carries the metadata.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAzureAccountMetadata()");
                // Starts the HTTP POST to accountMetadataRequest; the mark ends once that task
                // completes.
                var response = StartExecuteServiceCall<AzureAccountMetadata, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Lists the containers.
        /// </summary>
        /// <param name="azureRequest">The azure request.</param>
        /// <returns></returns>
        public Replay.Common.Contracts.Cloud.CloudItemCollection ListContainers(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            // The return type is written with its full namespace because
            // Replay.Common.Contracts.Cloud itself is not among the imports. ListFolders returns
            // the same CloudItemCollection type. The path listContainers matches the method name
            // apart from its first letter.
            UriTemplate uriTemplate = new UriTemplate("listContainers");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // The AzureRequest is the only argument, placed in the list for the in-memory route.
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ListContainers()");
                // Calls ListContainers on the contract through the in-memory route, typed to the
                // fully qualified CloudItemCollection.
                Replay.Common.Contracts.Cloud.CloudItemCollection response = ExecuteInMemoryServiceCall<Replay.Common.Contracts.Cloud.CloudItemCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ListContainers", arguments);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ListContainers()");
                // POST with the AzureRequest as body. The fully qualified CloudItemCollection is
                // the response type.
                Replay.Common.Contracts.Cloud.CloudItemCollection response = ExecuteServiceCall<Replay.Common.Contracts.Cloud.CloudItemCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of ListContainers. Its task type also names CloudItemCollection with
        /// its full namespace.
        /// </summary>
        public Task<Replay.Common.Contracts.Cloud.CloudItemCollection> StartListContainers(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            UriTemplate uriTemplate = new UriTemplate("listContainers");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ListContainers()");
                var response = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Cloud.CloudItemCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ListContainers", arguments);
                // EndMark is attached after the in-memory call has been started, so the mark
                // covers the call from start to completion.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ListContainers()");
                // Starts the POST to listContainers and returns that task.
                var response = StartExecuteServiceCall<Replay.Common.Contracts.Cloud.CloudItemCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Lists the folders.
        /// </summary>
        /// <param name="azureRequest">The azure request.</param>
        /// <returns></returns>
        public Replay.Common.Contracts.Cloud.CloudItemCollection ListFolders(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            // The path azurecontainerfolders shares no wording with the contract method
            // ListFolders. The in-memory and HTTP routes use unrelated strings for the same
            // operation.
            UriTemplate uriTemplate = new UriTemplate("azurecontainerfolders");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // The in-memory route receives this list and the HTTP route the bare object. Both
            // carry the same AzureRequest.
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ListFolders()");
                // Returns the same CloudItemCollection type as ListContainers, through the
                // ListFolders contract method.
                Replay.Common.Contracts.Cloud.CloudItemCollection response = ExecuteInMemoryServiceCall<Replay.Common.Contracts.Cloud.CloudItemCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ListFolders", arguments);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ListFolders()");
                // POST to base.Uri plus azurecontainerfolders, deserialized into a
                // CloudItemCollection.
                Replay.Common.Contracts.Cloud.CloudItemCollection response = ExecuteServiceCall<Replay.Common.Contracts.Cloud.CloudItemCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of ListFolders, returning Task of the fully qualified
        /// CloudItemCollection.
        /// </summary>
        public Task<Replay.Common.Contracts.Cloud.CloudItemCollection> StartListFolders(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            UriTemplate uriTemplate = new UriTemplate("azurecontainerfolders");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ListFolders()");
                var response = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Cloud.CloudItemCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ListFolders", arguments);
                // The continuation captures this call's tag, so concurrent ListFolders calls each
                // close their own mark.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ListFolders()");
                // Starts the HTTP POST and returns it without waiting.
                var response = StartExecuteServiceCall<Replay.Common.Contracts.Cloud.CloudItemCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Validates the credentials.
        /// </summary>
        /// <param name="credentials">The credentials.</param>
        public void ValidateCredentials(WindowsAzureResourceManagerCredentials credentials)
        {
            // Has no result. This method neither inspects nor returns anything from the service,
            // so any failure reporting comes from the call helpers themselves. The path is
            // validateCredentials.
            UriTemplate uriTemplate = new UriTemplate("validateCredentials");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // The credentials object is the only argument, as in GetSubscriptions.
            arguments.Add(credentials);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateCredentials()");
                // The non-generic overload is used because the contract method has no return
                // value, so there is nothing to type or return.
                ExecuteInMemoryServiceCall(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ValidateCredentials", arguments);
                performanceLogger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateCredentials()");
                // With a single type argument, the generic names only the body type,
                // WindowsAzureResourceManagerCredentials; there is no response to deserialize.
                ExecuteServiceCall<WindowsAzureResourceManagerCredentials>(uriTemplate.BindByName(base.Uri, parameters), credentials, @"POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Asynchronous twin of ValidateCredentials. It returns a plain Task because no value comes
        /// back.
        /// </summary>
        public Task StartValidateCredentials(WindowsAzureResourceManagerCredentials credentials)
        {
            UriTemplate uriTemplate = new UriTemplate("validateCredentials");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(credentials);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateCredentials()");
                // The non-generic start overload yields a plain Task, which is returned after the
                // continuation is attached.
                var response = StartExecuteInMemoryServiceCall(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ValidateCredentials", arguments);
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateCredentials()");
                // Starts the POST of the credentials to validateCredentials and returns the plain
                // Task.
                var response = StartExecuteServiceCall<WindowsAzureResourceManagerCredentials>(uriTemplate.BindByName(base.Uri, parameters), credentials, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Gets the available virtual machine sizes.
        /// </summary>
        /// <param name="azureRequest">The azure request.</param>
        /// <returns></returns>
        public WindowsAzureVirtualMachineSizeMetadataCollection GetAvailableVirtualMachineSizes(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            // The path getavailablevirtualmachinesizes is all lower case, unlike getLocations or
            // getResourceGroups, and is sent exactly as written. The reply is a
            // WindowsAzureVirtualMachineSizeMetadataCollection.
            UriTemplate uriTemplate = new UriTemplate("getavailablevirtualmachinesizes");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // The AzureRequest is the single list entry for the in-memory route.
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAvailableVirtualMachineSizes()");
                // The in-memory result is typed to the size metadata collection from the
                // WindowsAzure.Deployment namespace imported above.
                WindowsAzureVirtualMachineSizeMetadataCollection response = ExecuteInMemoryServiceCall<WindowsAzureVirtualMachineSizeMetadataCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetAvailableVirtualMachineSizes", arguments);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAvailableVirtualMachineSizes()");
                // POST with the AzureRequest body, reading back the size metadata collection.
                WindowsAzureVirtualMachineSizeMetadataCollection response = ExecuteServiceCall<WindowsAzureVirtualMachineSizeMetadataCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of GetAvailableVirtualMachineSizes, returning Task of the same
        /// collection type.
        /// </summary>
        public Task<WindowsAzureVirtualMachineSizeMetadataCollection> StartGetAvailableVirtualMachineSizes(Replay.Core.Contracts.Cloud.Deployment.AzureRequest azureRequest)
        {
            UriTemplate uriTemplate = new UriTemplate("getavailablevirtualmachinesizes");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(azureRequest);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAvailableVirtualMachineSizes()");
                var response = StartExecuteInMemoryServiceCall<WindowsAzureVirtualMachineSizeMetadataCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetAvailableVirtualMachineSizes", arguments);
                // The mark ends when the size query's task reaches a final state, whether it
                // succeeded or not.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetAvailableVirtualMachineSizes()");
                // Starts the POST to getavailablevirtualmachinesizes and returns its task.
                var response = StartExecuteServiceCall<WindowsAzureVirtualMachineSizeMetadataCollection, Replay.Core.Contracts.Cloud.Deployment.AzureRequest>(uriTemplate.BindByName(base.Uri, parameters), azureRequest, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Validates the azure resource manager deployment request.
        /// </summary>
        /// <param name="request">The request.</param>
        public void ValidateAzureResourceManagerDeploymentRequest(Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest request)
        {
            UriTemplate uriTemplate = new UriTemplate("validate/validateazureresourcemanagervirtualmachineconfiguration");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // The deployment request is the only argument, the same type used by the
            // name-and-ports check and the forced deployment below.
            arguments.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateAzureResourceManagerDeploymentRequest()");
                // A non-generic in-memory call, because this contract method returns nothing.
                ExecuteInMemoryServiceCall(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ValidateAzureResourceManagerDeploymentRequest", arguments);
                performanceLogger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateAzureResourceManagerDeploymentRequest()");
                // POSTs the deployment request. The single type argument names the body type, and
                // there is no response type.
                ExecuteServiceCall<Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest>(uriTemplate.BindByName(base.Uri, parameters), request, @"POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Asynchronous twin of ValidateAzureResourceManagerDeploymentRequest, returning a plain
        /// Task.
        /// </summary>
        public Task StartValidateAzureResourceManagerDeploymentRequest(Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest request)
        {
            UriTemplate uriTemplate = new UriTemplate("validate/validateazureresourcemanagervirtualmachineconfiguration");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateAzureResourceManagerDeploymentRequest()");
                var response = StartExecuteInMemoryServiceCall(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ValidateAzureResourceManagerDeploymentRequest", arguments);
                // The continuation only closes the mark. Any exception stays on the returned task.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateAzureResourceManagerDeploymentRequest()");
                // Starts the POST to the validate path and returns the plain Task.
                var response = StartExecuteServiceCall<Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest>(uriTemplate.BindByName(base.Uri, parameters), request, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Validates the azure resource manager virtual machine name and ports.
        /// </summary>
        /// <param name="request">The request.</param>
        public void ValidateAzureResourceManagerVirtualMachineNameAndPorts(Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest request)
        {
            // The path ends in destinationandvmoptions while the method is named NameAndPorts; the
            // two literals are independent. It takes the same DeployCloudVirtualMachineJobRequest
            // as ValidateAzureResourceManagerDeploymentRequest, so one request object can be
            // passed to both checks.
            UriTemplate uriTemplate = new UriTemplate("validate/validateazureresourcemanagervirtualmachinedestinationandvmoptions");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // The deployment request is the sole list entry for the in-memory route.
            arguments.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateAzureResourceManagerVirtualMachineNameAndPorts()");
                // Calls the ValidateAzureResourceManagerVirtualMachineNameAndPorts contract
                // method, with no result.
                ExecuteInMemoryServiceCall(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ValidateAzureResourceManagerVirtualMachineNameAndPorts", arguments);
                performanceLogger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateAzureResourceManagerVirtualMachineNameAndPorts()");
                // POST to
                // validate/validateazureresourcemanagervirtualmachinedestinationandvmoptions with
                // the request as body.
                ExecuteServiceCall<Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest>(uriTemplate.BindByName(base.Uri, parameters), request, @"POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Asynchronous twin of ValidateAzureResourceManagerVirtualMachineNameAndPorts, returning a
        /// plain Task.
        /// </summary>
        public Task StartValidateAzureResourceManagerVirtualMachineNameAndPorts(Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest request)
        {
            UriTemplate uriTemplate = new UriTemplate("validate/validateazureresourcemanagervirtualmachinedestinationandvmoptions");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateAzureResourceManagerVirtualMachineNameAndPorts()");
                var response = StartExecuteInMemoryServiceCall(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ValidateAzureResourceManagerVirtualMachineNameAndPorts", arguments);
                // The mark's label matches the blocking form, and it is closed once the task ends.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ValidateAzureResourceManagerVirtualMachineNameAndPorts()");
                // Starts the POST to the second validate path and returns the task.
                var response = StartExecuteServiceCall<Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest>(uriTemplate.BindByName(base.Uri, parameters), request, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Forces the cloud virtual machine deployment.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public Guid ForceCloudVirtualMachineDeployment(Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest request)
        {
            // The path is the single word force. The operation takes the deployment request and
            // returns a Guid. It is the only operation here whose result is a value type.
            UriTemplate uriTemplate = new UriTemplate("force");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // The same DeployCloudVirtualMachineJobRequest that the validate operations accept is
            // passed as the only argument.
            arguments.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ForceCloudVirtualMachineDeployment()");
                // Guid is a value type, so a normal return always yields a Guid value, never null.
                Guid response = ExecuteInMemoryServiceCall<Guid>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ForceCloudVirtualMachineDeployment", arguments);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ForceCloudVirtualMachineDeployment()");
                // POST with the deployment request body. The first type argument, Guid, is the
                // response type.
                Guid response = ExecuteServiceCall<Guid, Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest>(uriTemplate.BindByName(base.Uri, parameters), request, @"POST");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of ForceCloudVirtualMachineDeployment, returning Task&lt;Guid&gt;.
        /// </summary>
        public Task<Guid> StartForceCloudVirtualMachineDeployment(Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest request)
        {
            UriTemplate uriTemplate = new UriTemplate("force");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(request);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ForceCloudVirtualMachineDeployment()");
                var response = StartExecuteInMemoryServiceCall<Guid>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"ForceCloudVirtualMachineDeployment", arguments);
                // The continuation ignores the Guid and only closes the mark. The caller reads the
                // value from the returned task.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.ForceCloudVirtualMachineDeployment()");
                // Starts the POST to force and returns its Task<Guid>.
                var response = StartExecuteServiceCall<Guid, Replay.Core.Contracts.Cloud.Deployment.DeployCloudVirtualMachineJobRequest>(uriTemplate.BindByName(base.Uri, parameters), request, @"POST");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }


        /// <summary>
        /// Gets the disks available for virtual machine deployment.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        public CloudVirtualMachineDiskMetadataCollection GetDisksAvailableForVirtualMachineDeployment(Replay.Common.Contracts.Cloud.WindowsAzure.WindowsAzureFilesLocation location)
        {
            // The only operation here whose body is a WindowsAzureFilesLocation rather than
            // credentials, an AzureRequest or a deployment request. The path is availabledisks.
            UriTemplate uriTemplate = new UriTemplate("availabledisks");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            // The location object is the only argument for the in-memory route.
            arguments.Add(location);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetDisksAvailableForVirtualMachineDeployment()");
                // The in-memory result is typed CloudVirtualMachineDiskMetadataCollection, from
                // the GetDisksAvailableForVirtualMachineDeployment contract method.
                CloudVirtualMachineDiskMetadataCollection response = ExecuteInMemoryServiceCall<CloudVirtualMachineDiskMetadataCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetDisksAvailableForVirtualMachineDeployment", arguments);
                performanceLogger.EndMark(tag);
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetDisksAvailableForVirtualMachineDeployment()");
                // Sent with PUT, unlike every other operation in this class, which uses POST. The
                // verb is a plain string argument, so changing it here changes only the HTTP
                // route.
                CloudVirtualMachineDiskMetadataCollection response = ExecuteServiceCall<CloudVirtualMachineDiskMetadataCollection, Replay.Common.Contracts.Cloud.WindowsAzure.WindowsAzureFilesLocation>(uriTemplate.BindByName(base.Uri, parameters), location, @"PUT");
                performanceLogger.EndMark(tag);
                return response;
            }
        }

        /// <summary>
        /// Asynchronous twin of GetDisksAvailableForVirtualMachineDeployment, using the same PUT
        /// verb and location body.
        /// </summary>
        public Task<CloudVirtualMachineDiskMetadataCollection> StartGetDisksAvailableForVirtualMachineDeployment(Replay.Common.Contracts.Cloud.WindowsAzure.WindowsAzureFilesLocation location)
        {
            UriTemplate uriTemplate = new UriTemplate("availabledisks");
            NameValueCollection parameters = new NameValueCollection();
            System.Collections.Generic.List<object> arguments = new System.Collections.Generic.List<object>();
            arguments.Add(location);
            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetDisksAvailableForVirtualMachineDeployment()");
                var response = StartExecuteInMemoryServiceCall<CloudVirtualMachineDiskMetadataCollection>(@"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement", @"GetDisksAvailableForVirtualMachineDeployment", arguments);
                // The mark closes after the disk query task finishes, whatever its outcome.
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, @"WCF", @"Replay.Core.Contracts.Cloud.Deployment.IAzureManagement.GetDisksAvailableForVirtualMachineDeployment()");
                // Starts the PUT to availabledisks and returns the task of the disk metadata
                // collection.
                var response = StartExecuteServiceCall<CloudVirtualMachineDiskMetadataCollection, Replay.Common.Contracts.Cloud.WindowsAzure.WindowsAzureFilesLocation>(uriTemplate.BindByName(base.Uri, parameters), location, @"PUT");
                response.ContinueWith(t =>
                {
                    performanceLogger.EndMark(tag);
                });
                return response;
            }
        }
    }
}
