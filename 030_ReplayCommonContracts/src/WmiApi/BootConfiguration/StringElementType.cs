/*
 * Numeric identifiers of string BCD elements, used as the type argument of IBcdObject.SetString
 * and GetString; members are not in numeric order, which is harmless because every value is
 * assigned explicitly.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public enum StringElementType
    {
        ApplicationPath = 301989890,
        Description = 301989892,
        PreferredLocale = 301989893,
        UsbDebuggerTargetName = 301989910,
        DebuggerBusParameters = 301989913,
        DebuggerNetKey = 301989917,
        LoadOptionsString = 301989936,
        FontPath = 301989962,
        SystemRoot = 570425346,
        KernelPath = 570425361,
        HalPath = 570425362,
        DebugTransportPath = 570425363,
        HypervisorDebuggerBusParameters = 570425593,
        HypervisorDebuggerNetKey = 570425616,
        BcdFilePath = 570425379,
        SdiPath = 838860804
    }
}
