/*
 * Extends a countable instance into a tree node whose child instances are registered and freed
 * through its own methods.
 */
namespace Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog
{
    using System.Collections.Generic;

    public interface IInstanceCountableNode : IInstanceCountable
    {
        IEnumerable<IInstanceCountable> Children { get; }

        void RegisterChild(IInstanceCountable instance);
        void FreeChild(IInstanceCountable instance);
    }
}
