/*
 * Carries one service call between application domains. The caller sets the allocator, the service
 * and method names, the return flag and the parameters, then invokes Call<T>. Call<T> resolves the
 * in-memory host from the container, runs the method and, when a result is wanted, packs it with
 * the same allocator so GetResult can return it. The class derives from MarshalByRefObject, so
 * callers in other domains reach one instance through a proxy instead of a copy.
 */
using System;
using System.Runtime.Remoting.Lifetime;

namespace ServiceHost.InMemoryHosting
{
    public class CrossDomainCall : MarshalByRefObject
    {
        private readonly TimeSpan _lifetime;
        private IGlobalMemoryAllocator _memoryAllocator;
        private CrossDomainCallParameters _parameters;
        private string _service;
        private string _method;
        private bool _hasReturnValue;
        private CrossDomainCallReturnValue _result;

        public CrossDomainCall(TimeSpan lifetime)
        {
            _lifetime = lifetime;
        }

        /// <summary>
        /// A lease can only be configured while it is still Initial. Its initial time, its renewal
        /// on each call and its sponsorship timeout all get the lifetime given to the constructor.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            var lease = (ILease)base.InitializeLifetimeService();

            if (lease != null && lease.CurrentState == LeaseState.Initial)
            {
                lease.InitialLeaseTime = _lifetime;
                lease.RenewOnCallTime = _lifetime;
                lease.SponsorshipTimeout = _lifetime;
            }

            return lease;
        }

        public void SetMemoryAllocator(IGlobalMemoryAllocator memoryAllocator)
        {
            _memoryAllocator = memoryAllocator;
        }
        
        public void SetServiceName(string serviceName)
        {
            _service = serviceName;
        }

        public void SetMethodName(string methodName)
        {
            _method = methodName;
        }

        public void SetReturnValue(bool returnValue)
        {
            _hasReturnValue = returnValue;
        }

        public void SetParameters(CrossDomainCallParameters parameters)
        {
            _parameters = parameters;
        }
        
        /// <summary>
        /// The parameters are unpacked here. Packed parameters can be read only once, so a second
        /// Call passes null arguments.
        /// </summary>
        public void Call<T>()
        {
            var inMemoryHost = Replay.Common.Ioc.Container.Current.Resolve<IInMemoryServiceHost>();
            if (_hasReturnValue)
            {
                _result = new CrossDomainCallReturnValue(inMemoryHost.InvokeServiceMethod<T>(_service, _method, _parameters.Get()), _memoryAllocator);
            }
            else
            {
                inMemoryHost.InvokeServiceMethod(_service, _method, _parameters.Get());
            }
        }

        /// <summary>
        /// Stays null until Call runs with the return flag set.
        /// </summary>
        public CrossDomainCallReturnValue GetResult()
        {
            return _result;
        }
    }
}
