/*
 * Bundles a resolved call target: the management service instance, the method to invoke, a
 * contract type, and the URI template match. The match carries the bound template variables.
 * Setters are private and assigned only in the constructor, so an instance does not change after
 * creation.
 */
using Replay.ServiceHost.Contracts.Hosting;
using System;
using System.Reflection;

namespace Replay.ServiceHost.Implementation.Hosting
{
    internal class ServiceMethodInfoContainer
    {
        public ServiceMethodInfoContainer(IManagementService service, MethodInfo method, Type contract, System.UriTemplateMatch template)
        {
            Service = service;
            Method = method;
            Contract = contract;
            Template = template;
        }

        public IManagementService Service { get; private set; }

        public MethodInfo Method { get; private set; }

        public Type Contract { get; private set; }

        public System.UriTemplateMatch Template { get; private set; }
    }
}
