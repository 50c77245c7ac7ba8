/*
 * Event data that passes a single recovery point to handlers.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;

    public class RecoveryPointEventArgs : EventArgs
    {
        public IRecoveryPoint RecoveryPoint { get; set; }
    }
} 
