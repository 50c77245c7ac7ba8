/*
 * Supplies Windsor with on-demand registrations for unregistered concrete classes, each
 * implemented by itself and named by its full type name.
 */
using System;
using System.Collections;
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers;

namespace Replay.Common.Ioc 
{
    class LazyLoader : ILazyComponentLoader 
    { 
        public IRegistration Load(string key, Type service, Arguments arguments)
        {
            // Returning null declines the request.
            if (service.IsAbstract || service.IsInterface)
                return null;
            return Component.For(service).ImplementedBy(service).Named(service.FullName);
        }
    }
}
