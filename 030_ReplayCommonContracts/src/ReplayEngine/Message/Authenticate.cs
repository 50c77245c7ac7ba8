/*
 * A sequential header of Magic, Version, Length and Command, with constants for command 201 and
 * three state bytes. Its marshaled size is 16, because the 14 bytes of fields are padded to 4-byte
 * alignment.
 */
namespace Replay.Common.Contracts.ReplayEngine.Message
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    public struct Authenticate
    {
        public const ushort AuthenticateCommand = 201;
        public const byte AuthenticationStateContinue = 1;
        public const byte AuthenticationStateDone = 2;
        public const byte AuthenticationStateFailed = 3;

        public uint Magic;
        public uint Version;
        public uint Length;
        public ushort Command;
    }
}
