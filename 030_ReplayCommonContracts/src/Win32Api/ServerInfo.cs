using System;
using System.CodeDom.Compiler;

namespace Replay.Common.Contracts.Win32Api
{
    [GeneratedCode("Manually", "N/A")]
    public struct ServerInfo
    {
        public PlatformId Platform;
        public string ServerName;
        public UInt32 MajorVersion;
        public UInt32 MinorVersion;
        public UInt32 Type;
        public string Comment;
    }
}
