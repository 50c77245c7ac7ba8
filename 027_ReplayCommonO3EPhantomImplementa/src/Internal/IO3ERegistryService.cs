/*
 * Enumerates registry values under a path as name/value string pairs and writes values, with
 * CreateValue taking a RegistryValueKind.
 */
using System;
using System.Collections.Generic;

using Microsoft.Win32;

namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    public interface IO3ERegistryService : IDisposable
    {
        IEnumerable<Tuple<String, String>> EnumValues(String path);
        void SetValue(String path, String name, String value);
        void CreateValue(String path, String name, String value, RegistryValueKind valueType);
    }
}
