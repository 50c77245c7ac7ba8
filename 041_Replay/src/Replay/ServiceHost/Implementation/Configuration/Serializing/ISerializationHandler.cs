using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
    /// <summary>
    /// Writes an object into the registry.
    /// </summary>
    public interface ISerializationHandler
    {
        void Serialize(object obj, RegistryKey regKey, string name);
    }
}
