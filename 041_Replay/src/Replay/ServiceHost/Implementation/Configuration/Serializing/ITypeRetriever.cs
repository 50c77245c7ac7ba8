using System;
using System.Reflection;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
    /// <summary>
    /// Finds a type by its full name, in the preferred assembly first.
    /// </summary>
    public interface ITypeRetriever
    {
        Type GetTypeByName(string name, Assembly preferredAssembly);
    }
}
