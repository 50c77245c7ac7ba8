using System;
using System.Management;
using System.Threading;

namespace Replay.Common.Contracts.WmiApi
{
    /// <summary>
    /// Provides constructor methods for <see cref="IWmiWrapper" />
    /// </summary>
    public interface IWmiWrapperFactory
    {
        /// <summary>
        /// Creates new instance of <see cref="IWmiWrapper" />
        /// </summary>
        IWmiWrapper Create(string rootPath);
        
        /// <summary>
        /// Creates new instance of <see cref="IWmiWrapper" />
        /// </summary>
        IWmiWrapper Create(string rootPath, uint retryCount, TimeSpan retryWaitTimeout);

        /// <summary>
        /// Creates new instance of <see cref="IWmiWrapper" />
        /// </summary>
        IWmiWrapper Create(string rootPath, AuthenticationLevel authenticationLevel);

        /// <summary>
        /// Creates new instance of <see cref="IWmiWrapper" />
        /// </summary>
        IWmiWrapper Create(string remoteHost, string userName, string password, bool logExceptions = true);

        /// <summary>
        /// Creates new instance of <see cref="IWmiWrapper" />
        /// </summary>
        IWmiWrapper Create(string remoteHost, string userName, string password, int timeoutInMilliseconds,
            CancellationToken cancellationToken);

        /// <summary>
        /// Creates new instance of <see cref="IWmiWrapper" />
        /// </summary>
        IWmiWrapper Create(string remoteHost, string userName, string password, string rootPath,
            AuthenticationLevel authenticationLevel);

        /// <summary>
        /// Creates a new instance of <see cref="IWmiWrapper" /> for localhost
        /// </summary>
        IWmiWrapper Create();
    }
}
