/*
 * Event data for a change of a machine's virtualization type. It keeps the old and new values and
 * derives whether the machine is moving from virtual to physical or the other way.
 */
using System;

using Replay.Common.Contracts.WmiApi.Environment;

namespace Replay.Core.Contracts.Agents
{
    public class VirtualMachineTypeChangedEventArgs : EventArgs
    {
        public VirtualMachineTypeChangedEventArgs(VirtualMachineType oldType, VirtualMachineType newType)
        {
            OldType = oldType;
            NewType = newType;
        }

        public VirtualMachineType OldType
        {
            get;
            private set;
        }

        public VirtualMachineType NewType
        {
            get;
            private set;
        }

        /// <summary>
        /// True only when the old type is not None and the new type is None; a change between two
        /// non-None types leaves both this and IsBeingConvertedToVirtual false.
        /// </summary>
        public bool IsBeingConvertedToPhysical
        {
            get
            {
                return OldType != VirtualMachineType.None && NewType == VirtualMachineType.None;
            }
        }

        public bool IsBeingConvertedToVirtual
        {
            get
            {
                return OldType == VirtualMachineType.None && NewType != VirtualMachineType.None;
            }
        }
    }
}
