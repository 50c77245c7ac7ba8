/*
 * Hosts management and worker services. Start registers management services with one of two
 * service hosts, starts worker services in dependency order and then opens the hosts for
 * listening. Stop raises ShuttingDown, cancels the shutdown token, closes both hosts and disposes
 * the workers in reverse dependency order. Start and Stop share StartOrStopWorkerServices: a
 * producer task hands out names whose waiting list is empty, and a bounded Parallel.ForEach
 * processes each one, then removes it from the remaining lists. _serviceDeps is set by Start and
 * read by RetryToStartFailedServices and Stop, so those two need Start first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Replay.Common.Ioc;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.ServiceHost.Contracts.Services;
using Replay.ServiceHost.Implementation.Utilities;
using Replay.Logging;

using WCFClientBase;

namespace Replay.ServiceHost.Implementation.Services
{
    public class ServicesContainer : IServicesContainer
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// The effective bound is the smaller of this and the processor count. That gives 8 on an
        /// 8-core machine and 16 on a 32-core one.
        /// </summary>
        private const int MaxParallelStartsOrStops = 16;

        private readonly IContainer _container;
        /// <summary>
        /// Holds the resolved worker services by name. It is filled during start and cleared at the
        /// end of Stop, and Stop disposes only the names found here.
        /// </summary>
        private readonly Dictionary<string, IService> _services;
        /// <summary>
        /// Keeps the first exception for each failed worker. An entry goes away when a later or
        /// deferred initialization succeeds.
        /// </summary>
        private readonly Dictionary<string, Exception> _servicesFailedToInitialize;
        private readonly CancellationTokenSource _shutdownCts = new CancellationTokenSource();

        private IServiceHost _serviceHost;
        private ICustomAuthenticationServiceHost _customAuthenticationServiceHost;
        /// <summary>
        /// Set only when a self-authenticating management service was registered. Start opens the
        /// custom host only when this is true.
        /// </summary>
        private bool _customAuthenticationServiceHostHasServices = false;
        /// <summary>
        /// Maps each worker name to the names that must be processed before it at start. After
        /// Start filters it, only names that are themselves keys remain.
        /// </summary>
        private IDictionary<string, IEnumerable<string>> _serviceDeps;
        /// <summary>
        /// Counts the names handed to the consumer that have not finished yet. The producer reads
        /// zero as "nothing in flight".
        /// </summary>
        private int _servicesToStartOrStopCounter;

        public ServicesContainer(IContainer container)
        {
            _container = container;
            _services = new Dictionary<string, IService>();
            _servicesFailedToInitialize = new Dictionary<string, Exception>();
        }

        public event EventHandler ShuttingDown;

        public event EventHandler<UnobservedTaskExceptionEventArgs> UnobservedTaskException;

        public event UnhandledExceptionEventHandler UnhandledExceptionInAppDomain;

        public IDictionary<string, Exception> ServicesFailedToInitialize
        {
            get { return _servicesFailedToInitialize; }
        }

        public CancellationToken ShutdownCancellationToken
        {
            get { return _shutdownCts.Token; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void RegisterServiceHostErrorHook(Func<Exception, ServerError> errorHook)
        {
            // Resolves the host straight from the container, so this call does not depend on Start
            // having run.
            _container.Resolve<IServiceHost>().RegisterErrorHook(errorHook);
        }

        public virtual void Start()
        {
            // Registered first so that exceptions raised during startup already reach this
            // container's events.
            ManagedExceptionHandler.RegisterUnobservedExceptionHandler(
                OnUnobservedTaskException,
                OnUnhandledExceptionInAppDomain);

            _serviceHost = _container.Resolve<IServiceHost>();
            _customAuthenticationServiceHost = _container.Resolve<ICustomAuthenticationServiceHost>();

            // Management services are registered before any worker service is resolved or started.
            StartManagementServices(_container.FindAllImplementationsOf(typeof(IManagementService)));

            _serviceDeps = _container.FindAllImplementationsOfWithDependents(typeof(IService));

            // ToList is needed because assigning values while enumerating Keys directly would
            // invalidate the enumerator.
            foreach (var serviceName in _serviceDeps.Keys.ToList())
            {
                // Drops listed names that are not worker keys, because they would never be
                // processed and would block the key forever. For example, A: [B, X] with no key X
                // becomes A: [B].
                var dependents = _serviceDeps[serviceName].Where(dep => !_serviceDeps.Keys.Contains(dep)).ToArray();
                if (dependents.Any())
                {
                    _serviceDeps[serviceName] = _serviceDeps[serviceName].Except(dependents).ToList();
                }
            }

            // Copies the lists because the consumer empties them, which keeps _serviceDeps intact
            // for retry and Stop.
            var dictServicesToStartAndDeps = _serviceDeps.ToDictionary(x => x.Key, x => new List<string>(x.Value));
            StartOrStopWorkerServices(dictServicesToStartAndDeps, StartWorkerService);

            // Listening opens only after every worker has been initialized, deferred, or has
            // failed.
            _serviceHost.StartListening();
            if (_customAuthenticationServiceHostHasServices)
            {
                _customAuthenticationServiceHost.StartListening();
            }
        }

        /// <summary>
        /// Runs on the calling thread, one service at a time, rather than through the parallel
        /// scheduler.
        /// </summary>
        public void RetryToStartFailedServices()
        {
            List<string> servicesToInitialize = new List<string>(_servicesFailedToInitialize.Keys);

            while (servicesToInitialize.Count > 0)
            {
                // false orders before true, so a service with no failed name still pending in its
                // list goes first. With failed {A, B} and A listing B, B starts first and A
                // second.
                var serviceName = _serviceDeps
                    .Where(x => servicesToInitialize.Contains(x.Key))
                    .OrderBy(x => x.Value.Any(y => servicesToInitialize.Contains(y))).First().Key;
                servicesToInitialize.Remove(serviceName);

                StartWorkerService(serviceName);
            }
        }

        public virtual void Stop()
        {
            OnShuttingDown();
            // Parallel.ForEach in OnShuttingDown blocks, so cancellation happens only after every
            // handler has returned.
            _shutdownCts.Cancel();

            // The custom host is stopped whether or not it was ever started.
            _customAuthenticationServiceHost.StopListening();
            _serviceHost.StopListening();

            // Reverses the graph. When A lists B, B's list gets A, so B is disposed only after A.
            var dictServicesToStopAndDeps = new Dictionary<string, List<string>>();
            foreach (var serviceName in _serviceDeps.Keys.Union(_serviceDeps.SelectMany(s => s.Value)))
            {
                dictServicesToStopAndDeps[serviceName] = new List<string>();
            }

            foreach (var pair in _serviceDeps)
            {
                foreach (var serviceName in pair.Value)
                {
                    dictServicesToStopAndDeps[serviceName].Add(pair.Key);
                }
            }

            Action<string> stopServiceAction = serviceName =>
            {
                IService service;
                // Services whose resolve failed were never stored, so there is nothing to dispose
                // for them.
                if (!_services.TryGetValue(serviceName, out service))
                {
                    return;
                }

                try
                {
                    _logger.Debug("Uninitializing service '{0}'", service.GetType().FullName);
                    service.Dispose();
                    _logger.Debug("Uninitialized service '{0}'", service.GetType().FullName);
                }
                catch (Exception e)
                {
                    _logger.ErrorException(e, "Failed to uninitialize service '{0}'. It may leak resources or fail to initialize next time.", service.GetType().FullName);
                }
            };

            StartOrStopWorkerServices(dictServicesToStopAndDeps, stopServiceAction);
            _services.Clear();
        }

        public void StartOrStopWorkerServices(Dictionary<string, List<string>> servicesDependencies, Action<string> processingAction)
        {
            // The producer adds names here and the consumer takes them. The enumeration ends once
            // CompleteAdding is called and the collection is empty.
            BlockingCollection<string> servicesToProcess = new BlockingCollection<string>();
            // Reset before the producer starts, so leftovers from an earlier run cannot affect it.
            _servicesToStartOrStopCounter = 0;

            var prepareProcessingTask = Task.Run(() =>
            {
                BuildServicesProcessingOrder(servicesDependencies, servicesToProcess);
            });

            var options = new ParallelOptions
            {
                MaxDegreeOfParallelism = Math.Min(Environment.ProcessorCount, MaxParallelStartsOrStops)
            };

            // NoBuffering makes each name available to a worker as soon as it is added, instead of
            // waiting for a chunk to fill.
            Parallel.ForEach(Partitioner.Create(servicesToProcess.GetConsumingEnumerable(), EnumerablePartitionerOptions.NoBuffering), options, serviceName =>
            {
                processingAction(serviceName);

                // Uses the same SyncRoot as the producer, so a ready-check never sees a
                // half-updated list.
                lock (((System.Collections.ICollection)servicesDependencies).SyncRoot)
                {
                    foreach (var deps in servicesDependencies)
                    {
                        deps.Value.Remove(serviceName);
                    }
                }
                // Decremented only after the removal, so when the producer reads zero, every
                // finished name is already gone from the lists.
                Interlocked.Decrement(ref _servicesToStartOrStopCounter);
            });

            // Any exception from the producer, such as the cycle error, surfaces here wrapped in
            // an AggregateException.
            prepareProcessingTask.Wait();
        }

        /// <summary>
        /// The base implementation releases nothing; services are disposed only by Stop.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        protected virtual void OnShuttingDown()
        {
            if (ShuttingDown != null)
            {
                var options = new ParallelOptions
                {
                    MaxDegreeOfParallelism = Math.Min(Environment.ProcessorCount, 4)
                };

                // Handlers run in parallel on up to min(processor count, 4) threads.
                Parallel.ForEach(ShuttingDown.GetInvocationList(), options, handler =>
                {
                    try
                    {
                        // DynamicInvoke wraps a handler's exception in a
                        // TargetInvocationException. Catching it here lets the other handlers and
                        // Stop carry on.
                        handler.DynamicInvoke(this, EventArgs.Empty);
                    }
                    catch (Exception e)
                    {
                        _logger.DebugException(e, "Failed to execute one of event handlers on Service Container shutting down request.");
                    }
                });
            }
        }

        private void StartManagementServices(IEnumerable<string> servicesToInitialize)
        {
            foreach (var serviceName in servicesToInitialize)
            {
                IManagementService managementService;
                try
                {
                    managementService = _container.Resolve<IManagementService>(serviceName);
                }
                catch (Exception e)
                {
                    // A management service that fails to resolve is logged and skipped.
                    _logger.ErrorException(e, "Failed to resolve IManagementService implementation '{0}'", serviceName);
                    continue;
                }

                // Self-authenticating services go to the custom host and all others go to the main
                // host.
                ISelfAuthenticatingManagementService selfAuthenticatingService = managementService as ISelfAuthenticatingManagementService;

                if (selfAuthenticatingService == null)
                {
                    _serviceHost.RegisterService(managementService);
                }
                else
                {
                    _customAuthenticationServiceHost.RegisterService(selfAuthenticatingService);
                    _customAuthenticationServiceHostHasServices = true;
                }
            }
        }

        /// <summary>
        /// The producer. It hands out each key once its list is empty and stops when no keys
        /// remain.
        /// </summary>
        private void BuildServicesProcessingOrder(Dictionary<string, List<string>> servicesDependencies, BlockingCollection<string> servicesToProcess)
        {
            Func<string> nextServiceToProcessFunc = () =>
            {
                string serviceToBeProcessed = null;

                lock (((System.Collections.ICollection)servicesDependencies).SyncRoot)
                {
                    // Removing the key while still under the lock means no name is handed out
                    // twice.
                    serviceToBeProcessed =
                        servicesDependencies.Where(x => x.Value.Count==0)
                        .Select(x => x.Key).FirstOrDefault();

                    if (serviceToBeProcessed != null)
                    {
                        servicesDependencies.Remove(serviceToBeProcessed);
                    }
                }

                return serviceToBeProcessed;
            };

            while (servicesDependencies.Any())
            {
                string serviceToBeProcessed = nextServiceToProcessFunc();
                if (serviceToBeProcessed != null)
                {
                    servicesToProcess.Add(serviceToBeProcessed);
                    Interlocked.Increment(ref _servicesToStartOrStopCounter);
                }
                else
                {
                    // Waits briefly for in-flight services to finish. The barrier makes the next
                    // read of the counter fresh.
                    Thread.Sleep(1);
                    Interlocked.MemoryBarrier();

                    if (_servicesToStartOrStopCounter == 0)
                    {
                        // A counter of zero means nothing is running, so one more lookup covers a
                        // finish that landed between the earlier lookup and the counter read. If
                        // that also finds nothing, the remaining keys wait on each other, e.g. A
                        // lists B and B lists A.
                        serviceToBeProcessed = nextServiceToProcessFunc();
                        if (serviceToBeProcessed == null)
                        {
                            //Failed to find a next service which should be started, exit from loop
                            servicesToProcess.CompleteAdding();
                            throw new InvalidOperationException("Failed to find a next service which should be started (stopped): there are no more services without dependencies, but not all of services are started (stopped). This is likely because of circular dependencies.");
                        }

                        servicesToProcess.Add(serviceToBeProcessed);
                        Interlocked.Increment(ref _servicesToStartOrStopCounter);
                    }
                }
            }

            // Lets the consumer's enumeration end once the last names are drained.
            servicesToProcess.CompleteAdding();
        }

        private void StartWorkerService(string serviceName)
        {
            IService service;
            try
            {
                service = _container.Resolve<IService>(serviceName);
            }
            catch (Exception e)
            {
                // A resolve failure is only logged; the name is not added to the failed set, so
                // RetryToStartFailedServices does not see it.
                _logger.ErrorException(e, "Failed to resolve IService implementation '{0}'", serviceName);
                return;
            }

            // Locked because workers call this method in parallel.
            lock (((System.Collections.ICollection)_services).SyncRoot)
            {
                _services[serviceName] = service;
            }

            try
            {
                var deferredService = service as IDeferredInitializationService;
                // A deferred service that does not want to start with the core subscribes to its
                // events and returns. Those events update the failed set later.
                if (deferredService != null && !deferredService.InitializeOnCoreStarting())
                {
                    _logger.Debug("Service '{0}' has deferred state, so it will be initialized on it`s first use.", service.GetType().FullName);

                    deferredService.ServiceInitializationFailed += (sender, args) =>
                    {
                        OnServiceInitializationFailed(serviceName, deferredService, args.GetException());
                    };

                    deferredService.ServiceInitializationSucceeded += (sender, args) =>
                    {
                        OnServiceInitializationSucceeded(serviceName, deferredService);
                    };

                    return;
                }

                _logger.Debug("Initializing service '{0}'", service.GetType().FullName);
                service.Initialize();
                OnServiceInitializationSucceeded(serviceName, service);
            }
            catch (Exception e)
            {
                // Catches failures from both Initialize and the event subscriptions.
                OnServiceInitializationFailed(serviceName, service, e);
            }
        }

        private void OnServiceInitializationFailed(string serviceName, IService service, Exception exception)
        {
            lock (((System.Collections.ICollection)_servicesFailedToInitialize).SyncRoot)
            {
                // On repeated failures, the first exception stays.
                if (!_servicesFailedToInitialize.ContainsKey(serviceName))
                {
                    _servicesFailedToInitialize.Add(serviceName, exception);
                }
            }

            var serviceTypeName = service.GetType().FullName;
            var isDeferredService = service is IDeferredInitializationService;

            _logger.ErrorException(
                exception,
                "Failed to initialize {0}service '{1}'. It's likely this service will not function properly",
                isDeferredService ? "deferred " : string.Empty,
                serviceTypeName
            );
        }

        private void OnServiceInitializationSucceeded(string serviceName, IService service)
        {
            lock (((System.Collections.ICollection)_servicesFailedToInitialize).SyncRoot)
            {
                // A later success, including a deferred one, clears the earlier failure.
                if (_servicesFailedToInitialize.ContainsKey(serviceName))
                {
                    _servicesFailedToInitialize.Remove(serviceName);
                }
            }

            var serviceTypeName = service.GetType().FullName;
            var isDeferredService = service is IDeferredInitializationService;

            _logger.Debug("Initialized {0}service '{1}'", isDeferredService ? "deferred " : string.Empty, serviceTypeName);
        }

        private void OnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs args)
        {
            // Forwards the event to subscribers; if there are none, nothing happens.
            if (UnobservedTaskException != null)
            {
                UnobservedTaskException.Invoke(sender, args);
            }
        }

        private void OnUnhandledExceptionInAppDomain(object sender, UnhandledExceptionEventArgs args)
        {
            if (UnhandledExceptionInAppDomain != null)
            {
                UnhandledExceptionInAppDomain.Invoke(sender, args);
            }
        }

        /// <summary>Function transforms directed dependencies graph into graph with reversed directions.</summary>
        private static void UnwindRelationsGraph(IDictionary<string, IEnumerable<string>> serviceDependence)
        {
            // Builds the same reversed map as Stop: each name maps to the keys that list it.
            Dictionary<string, List<string>> reversedDependencies = new Dictionary<string, List<string>>();

            // Initialize zero dependencies
            foreach (var serviceName in serviceDependence.Keys.Union(serviceDependence.SelectMany(s => s.Value)))
            {
                reversedDependencies[serviceName] = new List<string>();
            }

            // Construct a graph with unrevered dependencies
            foreach (var pair in serviceDependence)
            {
                foreach (var serviceName in pair.Value)
                {
                    reversedDependencies[serviceName].Add(pair.Key);
                }
            }

            while (reversedDependencies.Any())
            {
                // Repeatedly takes the entry with the fewest names, removes it from the lists of
                // the names it lists itself, and then drops the entry. For example, with A: [B],
                // the map is B: [A], A: []. A goes first (count 0), then B.
                var serviceEntry = reversedDependencies.OrderBy(s => s.Value.Count).First();

                var serviceName = serviceEntry.Key;
                if (serviceDependence.ContainsKey(serviceName))
                {
                    foreach (var dependant in serviceDependence[serviceName])
                    {
                        if (reversedDependencies.ContainsKey(dependant)) // Protect against possible attempts to remove a key that it doesn't exist
                        {
                            reversedDependencies[dependant].Remove(serviceName);
                        }
                    }
                }

                reversedDependencies.Remove(serviceName);
            }
        }
    }
}
