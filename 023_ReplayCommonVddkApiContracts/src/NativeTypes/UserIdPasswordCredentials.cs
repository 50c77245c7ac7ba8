namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native UserIdPasswordCredentials structure from /vixdiskapi/include/vixDiskLib.h.
    /// Specifies user/password credentials
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Auto)]
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public struct UserIdPasswordCredentials
    {
        /// <summary>
        /// UserName, cannot be longer than 128 Characters.  Cannot be NULL or empty.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string UserName;

        /// <summary>
        /// Password, cannot be longer than 128 Characters.  Cannot be NULL or empty.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string Password;
    }
}
