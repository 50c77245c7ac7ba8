namespace Replay.Core.Contracts.Events
{
	using System.ComponentModel.DataAnnotations;
	using Replay.Core.Contracts.Resources;

	/// <summary>
	/// Event severity in rising order from None to Fatal, so numeric comparisons order by severity.
	/// Keep that order when adding levels; display names come from the resource keys. The names
	/// after Fatal are other names of the levels above.
	/// </summary>
	public enum EventLevel
    {
        [Display(Name = "EventLevel_None", ResourceType = typeof(CoreContractsEnumLocalization))]
        None,

        [Display(Name = "EventLevel_Debug", ResourceType = typeof(CoreContractsEnumLocalization))]
        Debug,

        [Display(Name = "EventLevel_Info", ResourceType = typeof(CoreContractsEnumLocalization))]
        Info,

        [Display(Name = "EventLevel_Warning", ResourceType = typeof(CoreContractsEnumLocalization))]
        Warning,

        [Display(Name = "EventLevel_Error", ResourceType = typeof(CoreContractsEnumLocalization))]
        Error,

        [Display(Name = "EventLevel_Fatal", ResourceType = typeof(CoreContractsEnumLocalization))]
        Fatal,

        Verbose = Debug,
        Information = Info,
        Informational = Info,
        Audit = Info,
        Warn = Warning
    }
}
