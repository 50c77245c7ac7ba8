namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Versions of a repository server and of the engine's plug-in.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class VersionInfo
    {
        public string ServerModelName { get; set; }

        public ProductVersion ServerVersion { get; set; }

        public string PluginLabel { get; set; }

        public ProductVersion PluginVersion { get; set; }
    }
}
