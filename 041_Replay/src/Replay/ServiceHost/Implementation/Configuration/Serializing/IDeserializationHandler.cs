using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
    /// <summary>
    /// Reads an object of the given type from the registry.
    /// </summary>
    public interface IDeserializationHandler
    {
        object Deserialize(Type type, RegistryKey regKey, string name);
    }
}
