/*
 * Reads registry values from a hive file. Load the hive, then call Read with a key name and a
 * value name. The reader is disposable.
 */
using System;

namespace Replay.Common.Contracts.OfflineRegistry
{
    public interface IOfflineRegistryReader : IDisposable
    {
        void Load(string hiveFilePath);
        object Read(string registryKeyName, string registryValueName);
    }

    public interface IOfflineRegistryReaderFactory
    {
        IOfflineRegistryReader Create(string hiveFilePath);
    }
}
