using System.CodeDom.Compiler;

namespace Replay.Common.Contracts.Win32Api
{
    [GeneratedCode("Manually", "N/A")]
    public enum PlatformId : uint
    {
        None = 0,
        Platform_Id_DOS = 0x0000012C,
        Platform_Id_OS2 = 0x00000190,
        Platform_Id_NT = 0x000001F4,
        Platform_Id_OSF = 0x00000258,
        Platform_Id_VMS = 0x000002BC
    }
}
