/*
 * Keeps a thread-safe map from each registered instance to its parent node, so disposals can be
 * checked against the object tree. Register links a child into its parent node's list and into the
 * map. Free removes the entry and then, depending on the recorded parent, either detaches the
 * child or logs that the parent was released first. Both run under one lock, so the map and the
 * parents' child lists change together.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.O3E.Phantom.Native.FileSystem.WrapperClasses;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog
{
    public class O3EInstancesWatchdog : IO3EInstancesWatchdog
    {
        private readonly ConcurrentDictionary<IInstanceCountable, IInstanceCountableNode> _parentByInstance
            = new ConcurrentDictionary<IInstanceCountable, IInstanceCountableNode>();

        private object _registrationLock = new object();

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Lists the creation stacks of still-registered instances, leaving out Session,
        /// StorageGroup and Device objects.
        /// </summary>
        public IEnumerable<string> InstancesStackTrace => _parentByInstance.Keys
            .Where(x => x is Session == false 
                        && x is StorageGroup == false
                        && x is Device == false)
            .Select(x => x.StackTrace);

        public bool CaptureStackTraces { get; set; }

        public void Register(IInstanceCountable instance, IInstanceCountable parentInstance)
        {
            lock (_registrationLock)
            {
                var parentNode = parentInstance as IInstanceCountableNode;
                parentNode?.RegisterChild(instance);
                // A parent that is not a node is recorded as null, the same as having no parent,
                // so a non-root child registered this way is later reported as outliving its
                // parent.
                _parentByInstance[instance] = parentNode;
            }
        }

        public void Free(IInstanceCountable instance)
        {
            IInstanceCountableNode parentNode;
            lock (_registrationLock)
            {
                if (!_parentByInstance.TryRemove(instance, out parentNode))
                {
                    _logger.Warn("Trying to remove non-existng instance. This is should never happen!");
                }

                // A missing entry also leaves parentNode null, so an unknown non-root instance is
                // reported this way too.
                if (parentNode == null && !instance.IsRootInstance)
                {
                    _logger.Warn("Child object of type {0} disposed after its parent!\n Child stack: {1} ",
                        instance.Type, instance.StackTrace);
                }
                else if (parentNode != null && !parentNode.IsDisposed)
                {
                    parentNode.FreeChild(instance);
                }
                else if (parentNode != null && parentNode.IsDisposed)
                {
                    _logger.Warn("Attempting to free '{0}' child object when its parent was already disposed. Have you disposed Session before freeing its underlying Storage Group(s)?",
                        instance.Type);
                    _logger.Warn(instance.StackTrace);
                }
            }

            // This is checked again outside the lock, so a child of a disposed parent gets both
            // the short warning above and this one with both stacks.
            if (parentNode != null && parentNode.IsDisposed)
            {
                _logger.Warn("Child object of type {0} disposed after its parent of type {1}. \n Child stack: {2} \n Parent stack: {3} ",
                    instance.Type, parentNode.Type ?? "Unknown", instance.StackTrace, parentNode.StackTrace ?? "Unknown");
            }
        }
    }
}
