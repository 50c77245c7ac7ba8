/*
 * Writes an object under a key in a hive file. The factory picks a writer by the target system's
 * major and minor version.
 */
namespace Replay.Common.Contracts.OfflineRegistry
{
    public interface IOfflineRegistryWriter
    {
        void WriteObject(string hiveFilePath, string registryKeyPath, string objectName, object instance);
    }

    public interface IOfflineRegistryWriterFactory
    {
        IOfflineRegistryWriter Create(uint majorSystemVersion, uint minorSystemVersion);
    }
}
