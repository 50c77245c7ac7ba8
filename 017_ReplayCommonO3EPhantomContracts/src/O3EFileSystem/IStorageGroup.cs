/*
 * A named storage group with stats, a settable configuration and a device list. It opens, adds and
 * removes devices, deletes itself, and starts, stops or disables its cleaner.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Data;

    public interface IStorageGroup : IDisposable
    {
        string Name { get; }

        StorageGroupStats Stats { get; }

        CleanerStats CleanerStats { get; }

        /// <summary>
        /// Configuration has a setter, unlike the group's other properties.
        /// </summary>
        StorageGroupConfiguration Configuration { get; set; }

        IEnumerable<string> Devices { get; }

        IDevice OpenDevice(string name);
        
        IDevice AddDevice(string name);
        
        void Delete();
        
        void RemoveDevice(string name);
        
        void StartCleaner();
        
        void StartAutoCleaner();
        
        void StopCleaner();
        
        void DisableCleaner();
    }
}
