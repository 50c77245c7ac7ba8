using System;

using Replay.Logging;
using Replay.ServiceHost.Contracts.Services;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Services
{
    /// <summary>
    /// Base class for a service.
    /// </summary>
    public abstract class BaseService : IService
    {
        #region private
        private Boolean _isDisposed = false;
        #endregion

        #region IService
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Idempotent: Dispose(true) runs at most once per instance.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion

        #region protected
        /// <summary>
        /// Cleans up this data source. Override this method if you want to provide any clean up routines required by this data source.
        /// </summary>
        /// <param name="disposing"><c>True</c> if we are currently disposing.</param>
        protected virtual void Dispose(Boolean disposing)
        {
        }

        /// <summary>
        /// Subclasses call this to reject use after Dispose.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }
        #endregion
    }
}
