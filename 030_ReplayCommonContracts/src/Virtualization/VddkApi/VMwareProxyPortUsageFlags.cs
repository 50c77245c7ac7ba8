/*
 * Flags that combine, so a value of 3 means both the service port and the proxy service port.
 */
using System;

namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    [Flags]
    public enum VMwareProxyPortUsageFlags
    {
        None = 0,
        ServicePort = 1,
        ProxyServicePort = 2
    }
}
