/*
 * Extends the counted instance with a concurrent list of its registered children, which the
 * watchdog fills and empties as children are registered and freed. Disposing the node logs how
 * many children are still registered, together with their stacks. It then drops the list and
 * unregisters the node itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog
{
    public class InstanceCountableNode : InstanceCountable, IInstanceCountableNode
    {
        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private IConcurrentList<IInstanceCountable> _children = new ConcurrentList<IInstanceCountable>();

        public InstanceCountableNode(string typeName, IInstanceCountable parent) : base(typeName, parent)
        {

        }

        public InstanceCountableNode(string typeName, IO3EInstancesWatchdog manager) : base(typeName, manager)
        {
        }

        public IEnumerable<IInstanceCountable> Children => _children;

        public void RegisterChild(IInstanceCountable instance)
        {
            _children.Add(instance);
        }

        public void FreeChild(IInstanceCountable instance)
        {
            _children.Remove(instance);
        }

        protected override void Dispose(bool disposing)
        {
            // The list is set to null after the first disposal, so a repeated call skips the
            // report and reaches only the base check, which returns early.
            if (_children != null)
            {
                // Each hanging child contributes its creation stack, which is empty if stack
                // capture was off.
                var hanging = Children.Select(x => x.StackTrace).ToArray();
                if (hanging.Any())
                {
                    _logger.Error("Dependent instance count was '{0}'. Zero count is " +
                                  "expected upon terminate!", hanging.Length);

                    _logger.Error("Device Stack traces: {0}",
                        hanging.Any() ? string.Join(Environment.NewLine, hanging) : "Unknown");
                }
                _children.Dispose();
                _children = null;
            }
            base.Dispose(disposing);
        }
    }
}
