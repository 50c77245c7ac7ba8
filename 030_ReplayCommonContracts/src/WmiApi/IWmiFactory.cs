using System.Management;
using System.Threading;

namespace Replay.Common.Contracts.WmiApi
{
    /// <summary>
    /// Provides static access methods for getting/creating <see cref="IWmi" /> object. 
    /// </summary>
    public interface IWmiFactory
    {
        /// <summary>
        /// Creates new instance of <see cref="IWmi"/>
        /// </summary>
        /// <param name="rootPath">Root WMI path</param>
        /// <param name="authenticationLevel">Authentication level for management scope</param>
        /// <returns>New instance of <see cref="IWmi"/></returns>
        IWmi Create(string rootPath, AuthenticationLevel authenticationLevel);

        /// <summary>
        /// Creates new instance of <see cref="IWmi"/>
        /// </summary>
        /// <param name="remoteHost">Remote host name or IP address</param>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        /// <param name="logExceptions">Indicates if connection errors should be logged or not</param>
        /// <returns>New instance of <see cref="IWmi"/></returns>
        IWmi Create(string remoteHost, string userName, string password, bool logExceptions = true);

        /// <summary>
        /// Creates new instance of <see cref="IWmi"/>
        /// </summary>
        /// <param name="remoteHost">Remote host name or IP address</param>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        /// <param name="rootPath">Root WMI path</param>
        /// <param name="authenticationLevel">Authentication level for management scope</param>
        /// <returns>New instance of <see cref="IWmi"/></returns>
        IWmi Create(string remoteHost, string userName, string password, string rootPath,
            AuthenticationLevel authenticationLevel);

        /// <summary>
        /// Creates new instance of <see cref="IWmi"/>
        /// </summary>
        /// <param name="remoteHost">Remote host name or IP address</param>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        /// <param name="timeoutInMilliseconds">Timeout to wait for get WMIConnection</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>New instance of <see cref="IWmi"/></returns>
        IWmi Create(string remoteHost, string userName, string password, int timeoutInMilliseconds,
            CancellationToken cancellationToken);

        /// <summary>
        /// Creates new localhost instance of <see cref="IWmi"/>
        /// </summary>
        /// <returns>New instance of <see cref="IWmi"/></returns>
        IWmi Create();
    }
}
