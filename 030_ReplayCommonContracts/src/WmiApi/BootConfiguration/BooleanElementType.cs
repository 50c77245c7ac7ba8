/*
 * Numeric identifiers of boolean BCD elements, passed as the type argument of
 * IBcdObject.SetBoolean and GetBoolean, whose results expose the value through
 * IBcdBoolElement.BooleanValue. The enum keeps the default int base while IBcdElement.ElementType
 * is uint, so comparing a read element with a member needs a cast; every value here is below
 * int.MaxValue, so that cast leaves the number unchanged.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public enum BooleanElementType
    {
        AutoRecoveryEnabled = 369098761,
        AllowBadMemoryAccess = 369098763,
        DebuggerEnabled = 369098768,
        DebuggerIgnoreUserModeExceptions = 369098775,
        DebuggerNetDhcp = 369098780,
        LibraryEmsEnabled = 369098784,
        DisplayAdvancedOptions = 369098816,
        DisplayOptionsEdit = 369098817,
        GraphicsModeDisabled = 369098822,
        DisableIntegrityChecks = 369098824,
        LibraryAllowPrereleaseSignatures = 369098825,
        ConsoleExtendedInput = 369098832,
        RestartOnFailure = 369098835,
        GraphicsForceHighestMode = 369098836,
        IsolatedExecutionContext = 369098848,
        BootShutdownDisabled = 369098868,

        /// <summary>
        /// Most members from here on use a higher numeric range than the group above; since every
        /// value is explicit, reordering or inserting members changes no existing number.
        /// </summary>
        OsLoaderDetectKernelAndHal = 637534224,
        WinPeMode = 637534242,
        DisableCrashAutoReboot = 637534244,
        UseLastGoodSettings = 637534245,
        OsLoaderAllowPrereleaseSignatures = 637534247,
        NoLowMemory = 637534256,
        DisableBootDisplay = 637534273,
        UsePhysicalDestination = 637534289,
        UseBootProcessorOnly = 637534304,
        ForceMaximumProcessors = 637534306,
        ProcessorConfigurationFlags = 620757091,
        MaximizeGroupsCreated = 637534308,
        ForceGroupAwareness = 637534309,
        SafeBootAlternateShell = 637534337,
        BootLogInitialization = 637534352,
        VerboseObjectLoadMode = 637534353,
        KernelDebuggerEnabled = 637534368,
        DebuggerHalBreakpoint = 637534369,
        UsePlatformClock = 637534370,
        ForceLegacyPlatform = 637534371,
        OsLoaderEmsEnabled = 637534384,
        AdvancedOptionsOnetime = 637534403,
        DisableElamDrivers = 637534433,
        HypervisorDebuggerEnabled = 637534450,
        HypervisorUseLargeVTlb = 637534460,
        HypervisorDebuggerNetDhcp = 637534484,
        /// <summary>
        /// AttemptResume and the members after it are out of numeric order, which has no effect
        /// because each value is assigned explicitly.
        /// </summary>
        AttemptResume = 637534213,
        DisplayBootMenu = 637534240,
        NoErrorDisplay = 637534241,
        ProcessCustomActionsFirst = 637534248,
        PersistBootSequence = 637534257,
        RamDiskMulticastEnabled = 905969673
    }
}
