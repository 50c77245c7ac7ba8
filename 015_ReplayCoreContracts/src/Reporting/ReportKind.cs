/*
 * Enumerates the kinds of report to generate. Each member's Display attribute names a resource key
 * in CoreContractsEnumLocalization, so its display text is looked up by that key rather than taken
 * from the member name.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Reporting
{
	/// <summary>
	/// Kind of report to generate
	/// </summary>
	public enum ReportKind
	{
		/// <summary>
		/// Blank is explicitly 0, the enum's default, so an unset ReportKind reads as Blank. The
		/// later values are implicit and count up from it, so CoreSummaryReport is 1 and
		/// CoreNostalgiaReport is 11. Inserting a member shifts every value after it.
		/// </summary>
		[Display(Name = "ReportKind_Blank", ResourceType = typeof(CoreContractsEnumLocalization))]
		Blank = 0,

		[Display(Name = "ReportKind_CoreSummaryReport", ResourceType = typeof(CoreContractsEnumLocalization))]
		CoreSummaryReport,

		[Display(Name = "ReportKind_CoreJobReport", ResourceType = typeof(CoreContractsEnumLocalization))]
		CoreJobReport,

		[Display(Name = "ReportKind_AgentJobReport", ResourceType = typeof(CoreContractsEnumLocalization))]
		AgentJobReport,

		[Display(Name = "ReportKind_CoreFailureReport", ResourceType = typeof(CoreContractsEnumLocalization))]
		CoreFailureReport,

		[Display(Name = "ReportKind_AgentFailureReport", ResourceType = typeof(CoreContractsEnumLocalization))]
		AgentFailureReport,

		[Display(Name = "ReportKind_ClusterJobReport", ResourceType = typeof(CoreContractsEnumLocalization))]
		ClusterJobReport,

		[Display(Name = "ReportKind_ClusterFailureReport", ResourceType = typeof(CoreContractsEnumLocalization))]
		ClusterFailureReport,

		[Display(Name = "ReportKind_CoreRepositoryReport", ResourceType = typeof(CoreContractsEnumLocalization))]
		CoreRepositoryReport,

		[Display(Name = "ReportKind_EventsGridExport", ResourceType = typeof(CoreContractsEnumLocalization))]
		EventsGridExport,

		[Display(Name = "ReportKind_JobSummaryReport", ResourceType = typeof(CoreContractsEnumLocalization))]
		JobSummaryReport,

		/// <summary>
		/// Unlike the other members, this resource key does not match the member name, and lookup
		/// uses the key exactly as written.
		/// </summary>
		[Display(Name = "ReportKind_CoreSummaryNostagiaReport", ResourceType = typeof(CoreContractsEnumLocalization))]
		CoreNostalgiaReport,
	}
}
