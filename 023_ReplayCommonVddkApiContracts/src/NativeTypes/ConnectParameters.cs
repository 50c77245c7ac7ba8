namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native Connect Parameters structure from /vixdiskapi/include/vixDiskLib.h.
    /// </summary>
    /// <remarks>
    /// Even though Open/Close/Create/Delete/Rename/SpaceNeededForClone/Clone/ShrinkDisk methods don't take this struct
    /// as a parameter we still need to use this definition because Init takes Info structs as parameters and
    /// ConnextParameters is used by Info.
    /// </remarks>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public struct ConnectParameters
    {
        /// <summary>
        /// Cannot be null or empty.  Cannot be longer than the maximum file/directory path supported on the
        /// underlying OS.
        /// Represents the location of the vmx.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string VmxSpec;
        /// <summary>
        /// Cannot be null or empty.  Cannot be longer than the maximum hostname/FQDN supported on the
        /// underlying OS.  Member may be IP Address (String representation) when Type is IP.
        /// Represents the ESX server to connect to.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string ServerName;
        /// <summary>
        /// Cannot be empty.  Member may be null.  Contains the thumbprint/fingerprint associated with the TLS cert for the server,
        /// this proves the client knows about the cert and may be in/out parameter.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string ThumbPrint;
        /// <summary>
        /// Private Use member.  May be 0 if no Private Use.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public int PrivateUse;
        /// <summary>
        /// Credential type for the connection.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public CredentialType CredentialType;
        /// <summary>
        /// Credentials for use in authenticating to the server.  Exactly one type must be set based on
        /// the CredentialType.  A CredentialType of Unknown is explicitly not allowed.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public Credentials Credentials;
        /// <summary>
        /// Must be 0 if used.  Valid values 0-65535.  Optional port to use in order to communicate with the server.
        /// </summary>
        /// <remarks>This is actually the port of the VDDK service</remarks>
        public uint Port;
        /// <summary>
        /// Must be 0 if used.  Valid values 0-65535.  Optional port that the NFC server is listening on.
        /// </summary>
        public uint NfcHostPort;
        /// <summary>
        /// Must be NULL if specified.  Optional version number to use in order to communicate with the server.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string VimApiVer;
    }
}
