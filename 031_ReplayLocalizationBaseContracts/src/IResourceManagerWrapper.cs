/*
 * Abstracts looking up named strings from .NET resources for a given culture.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Replay.Localization.Base.Contracts
{
    public interface IResourceManagerWrapper
    {
        string GetString(string name, CultureInfo culture);
    }

    /// <summary>
    /// Each overload builds a wrapper from one of the sources a ResourceManager accepts: an
    /// existing manager, a resource type, or a base name and assembly.
    /// </summary>
    public interface IResourceManagerWrapperFactory
    {
        IResourceManagerWrapper CreateResourceManagerWrapper(ResourceManager resourceManager);

        IResourceManagerWrapper CreateResourceManagerWrapper(System.Type resourceSource);

        IResourceManagerWrapper CreateResourceManagerWrapper(string baseName, Assembly assembly);

        IResourceManagerWrapper CreateResourceManagerWrapper(string baseName, Assembly assembly, System.Type usingResourceSet);
    }
}
