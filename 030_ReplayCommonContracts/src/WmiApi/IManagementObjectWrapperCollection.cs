using System;
using System.Collections.Generic;

namespace Replay.Common.Contracts.WmiApi
{
    /// <summary>
    /// A collection of management object wrappers; disposing it disposes the wrapped objects.
    /// </summary>
    public interface IManagementObjectWrapperCollection : IEnumerable<IManagementObjectWrapper>, IDisposable
    {
    }
}
