using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.ReplayEngine.Message
{
    /// <summary>
    /// Represents a replay driver message header that is shared by all replay driver messages
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    public struct ReplayMessageHeader
    {

        #region Constants and Fields
        /// <summary>
        /// Represents the expected magic number
        /// </summary>
        public const UInt32 ExpectedMagicNumber = 0xCDF11E5B;
        /// <summary>
        /// Represents the expected major version
        /// </summary>
        public const UInt16 ExpectedMajorVersion = 0;
        /// <summary>
        /// Represents the expected minor version
        /// </summary>
        public const UInt16 ExpectedMinorVersion = 4;
        /// <summary>
        /// Represents the received major version
        /// </summary>
        public UInt16 MajorVersion;
        /// <summary>
        /// Represents the received minor version
        /// </summary>
        public UInt16 MinorVersion;
        /// <summary>
        /// Represents the received magic number
        /// </summary>
        public UInt32 MagicNumber;
        /// <summary>
        /// Represents the received message type
        /// </summary>
        public UInt32 Type;
        /// <summary>
        /// Represents the received message status
        /// </summary>
        public UInt32 Status;
        #endregion
    }
}
