/*
 * Adapts an IContainer to CommonServiceLocator: the base class routes locator calls into the two
 * overrides, which forward to the container's resolve methods.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;

namespace Replay.Common.Ioc
{
    internal class ServiceLocatorAdapter : ServiceLocatorImplBase, IServiceLocator
    {
        private readonly IContainer _container;

        internal ServiceLocatorAdapter(IContainer container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            // A null key resolves by type alone; any other key resolves by name.
            return key != null ? _container.Resolve(key, serviceType) : _container.Resolve(serviceType);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return (object[])_container.ResolveAll(serviceType);
        }
    }
}
