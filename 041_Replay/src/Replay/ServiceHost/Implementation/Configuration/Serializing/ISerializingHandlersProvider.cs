using System;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
    /// <summary>
    /// Finds the serializing handler responsible for a type.
    /// </summary>
    public interface ISerializingHandlersProvider
    {
        bool TryGetHandler(Type type, out ISerializingHandler handler);
    }
}
