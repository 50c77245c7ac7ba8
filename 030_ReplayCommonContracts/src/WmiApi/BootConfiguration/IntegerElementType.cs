/*
 * Numeric identifiers of integer BCD elements, used as the type argument of IBcdObject.SetInteger
 * and GetInteger. SetInteger takes an int value while IBcdIntegerElement.IntegerValue is ulong, so
 * a value written and read back crosses two types; comparing them needs an explicit conversion,
 * and a negative int has no direct ulong counterpart.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public enum IntegerElementType
    {
        TruncatePhysicalMemory = 352321543,
        FirstMegabytePolicy = 352321548,
        RelocatePhysicalMemory = 352321549,
        AvoidLowPhysicalMemory = 352321550,
        DebuggerType = 352321553,
        SerialDebuggerPortAddress = 352321554,
        SerialDebuggerPort = 352321555,
        SerialDebuggerBaudRate = 352321556,
        DebuggerChannel = 352321557,
        DebuggerStartPolicy = 352321560,
        DebuggerNetHostIp = 352321562,
        DebuggerNetPort = 352321563,
        EmsPort = 352321570,
        EmsBaudRate = 352321571,
        ConfigAccessPolicy = 352321607,
        GraphicsResolution = 352321618,
        RemoveMemory = 620757041,
        ClusterModeAddressing = 620757072,
        NumberOfProcessors = 620757089,
        GroupSize = 620757094,
        MsiPolicy = 620757105,
        SafeBoot = 620757120,
        DriverLoadFailurePolicy = 620757185,
        BootMenuPolicy = 620757186,
        BootStatusPolicy = 620757216,
        HypervisorLaunchType = 620757232,
        HypervisorDebuggerType = 620757235,
        HypervisorDebuggerPortNumber = 620757236,
        HypervisorDebuggerBaudRate = 620757237,
        HypervisorDebugger1394Channel = 620757238,
        HypervisorNumberProcess = 620757242,
        HypervisorRootProcessPerNode = 620757243,
        HypervisorDebuggerNetHostIp = 620757245,
        HypervisorDebuggerNetHostPort = 620757246,
        TemporaryBootEntropyPolicy = 620757248,
        XSaveDisable = 620757291,
        /// <summary>
        /// Timeout, PassCount and FailureCount are listed out of numeric order; each value is
        /// explicit, so their position does not change their numbers.
        /// </summary>
        Timeout = 620756996,
        PassCount = 620756993,
        FailureCount = 620756995,
        RamDiskImageOffset = 889192449,
        RamDiskImageLength = 889192453
    }
}
