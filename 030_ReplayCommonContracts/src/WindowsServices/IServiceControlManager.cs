using System;

namespace Replay.Common.Contracts.WindowsServices
{
    /// <summary>
    /// Lookup of a Windows service by name. The two methods differ only in what happens when no
    /// service matches: TryOpenService returns null, and OpenService throws.
    /// </summary>
    public interface IServiceControlManager
    {
        /// <summary>
        /// Opens a given service. My return null if service with specified name is not found
        /// </summary>
        IWindowsService TryOpenService(string serviceName);

        /// <summary>
        /// Opens a given service.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown if service with specified name is not found</exception>
        IWindowsService OpenService(string serviceName);
    }
}
