/*
 * Runs a named action with retries. One overload also reports replaced virtual disks as a map from
 * uint to IVirtualDisk, the shape IVirtualDiskWriter.StartWriting takes.
 */
using System.Collections.Generic;
using System;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IDisconnectHandler
    {
        void ExecuteWithRetry(Action action, string actionName);
        void ExecuteWithRetry(Action action, string actionName, Action<IDictionary<uint, IVirtualDisk>> virtualDisksReplacedCallback);
    }
}
