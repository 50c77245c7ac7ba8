/*
 * Event data carrying a progress number and whether the event reports progress.
 */
using System;

namespace Replay.Common.Contracts.Win32Api
{
    public class WimProgressEventArgs : EventArgs
    {
        public UInt16 Progress { get; set; }
        public bool IsProgressMessage { get; set; }
    }
}
