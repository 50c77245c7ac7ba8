using System;

namespace Replay.ServiceHost.Contracts.Hosting
{
    /// <summary>
    /// Names the URI prefix, relative to the service host's base address, under which a service
    /// contract is served.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public sealed class ManagementServiceAttribute : Attribute
    {
        public ManagementServiceAttribute(string uriPrefix)
        {
            UriPrefix = uriPrefix;
        }

        public string UriPrefix { get; private set; }
    }
}
