/*
 * Event payload holding a virtual disk path and an initial-protection flag.
 */
using System;

namespace Replay.Agent.Implementation.HyperV.Protection
{
    public class FileProtectedEventArgs : EventArgs
    {
        public string VirtualDiskPath { get; set; }
        public bool InitialProtect { get; set; }
    }
}
