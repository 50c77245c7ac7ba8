using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [GeneratedCode("Manually", "N/A")]
    public struct NasLoggingConfiguration
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string LogFilePath;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string ServiceName;

        public UInt64 LogFileSize;

        public UInt16 LogFilesCount;

        public UInt16 MinLogLevel;
    }
}
