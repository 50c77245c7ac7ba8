namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native credentials union of VixDiskLibConnectParams: user and password, padded to the size
    /// of the largest member of the union.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public struct Credentials
    {
        public UserIdPasswordCredentials UID;
        public IntPtr Padding;
    }
}
