/*
 * Lists operating-system releases and families as int values that start at Unknown = 0, with every
 * later member numbered by its position. Each member carries a DisplayAttribute whose Name is a
 * resource key on EnumLocalization, so DisplayAttribute.GetName() reads the EnumLocalization
 * property of that name to give localized text. Because no member after Unknown has an explicit
 * value, a stored or transmitted number keeps its meaning only while members keep their order. A
 * new release therefore has to go at the end, as the later members here do, rather than beside its
 * relatives.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Metadata.System
{
	///	<summary>
	///	Operating system family (Windows or Linux).
	///	</summary>
	public enum OperatingSystemFamily
	{
		/// <summary>
		/// Zero value, so a default or uninitialized OperatingSystemFamily field reads as Unknown.
		/// </summary>
		[Display(Name = "OperatingSystemFamily_Unknown", ResourceType = typeof(EnumLocalization))]
		Unknown = 0,

		/// <summary>
		/// Keys follow the pattern "OperatingSystemFamily_" plus the member name, but only by
		/// convention; GetName throws InvalidOperationException if EnumLocalization has no property
		/// with the given key.
		/// </summary>
		[Display(Name = "OperatingSystemFamily_Windows2000", ResourceType = typeof(EnumLocalization))]
		Windows2000,

		[Display(Name = "OperatingSystemFamily_WindowsXP", ResourceType = typeof(EnumLocalization))]
		WindowsXP,

		[Display(Name = "OperatingSystemFamily_WindowsServer2003", ResourceType = typeof(EnumLocalization))]
		WindowsServer2003,

		[Display(Name = "OperatingSystemFamily_WindowsServer2003R2", ResourceType = typeof(EnumLocalization))]
		WindowsServer2003R2,

		[Display(Name = "OperatingSystemFamily_WindowsVista", ResourceType = typeof(EnumLocalization))]
		WindowsVista,

		[Display(Name = "OperatingSystemFamily_WindowsServer2008", ResourceType = typeof(EnumLocalization))]
		WindowsServer2008,

		[Display(Name = "OperatingSystemFamily_WindowsServer2008R2", ResourceType = typeof(EnumLocalization))]
		WindowsServer2008R2,

		[Display(Name = "OperatingSystemFamily_Windows7", ResourceType = typeof(EnumLocalization))]
		Windows7,

		[Display(Name = "OperatingSystemFamily_Windows8", ResourceType = typeof(EnumLocalization))]
		Windows8,

		[Display(Name = "OperatingSystemFamily_WindowsServer2012", ResourceType = typeof(EnumLocalization))]
		WindowsServer2012,

		/// <summary>
		/// Linux is 11, between WindowsServer2012 (10) and Windows81 (12), so the values are not
		/// grouped by platform; a Windows-or-Linux test has to list members rather than compare a
		/// numeric range.
		/// </summary>
		[Display(Name = "OperatingSystemFamily_Linux", ResourceType = typeof(EnumLocalization))]
		Linux,

		[Display(Name = "OperatingSystemFamily_Windows81", ResourceType = typeof(EnumLocalization))]
		Windows81,

		[Display(Name = "OperatingSystemFamily_WindowsServer2012R2", ResourceType = typeof(EnumLocalization))]
		WindowsServer2012R2,

		/// <summary>
		/// Unversioned names such as LinuxDebian (14) and versioned ones such as LinuxDebian7 (31)
		/// are separate, unrelated values; nothing in this enum maps a version to its family.
		/// </summary>
		[Display(Name = "OperatingSystemFamily_LinuxDebian", ResourceType = typeof(EnumLocalization))]
		LinuxDebian,

		[Display(Name = "OperatingSystemFamily_LinuxOpensuse", ResourceType = typeof(EnumLocalization))]
		LinuxOpensuse,

		[Display(Name = "OperatingSystemFamily_LinuxRedhat6", ResourceType = typeof(EnumLocalization))]
		LinuxRedhat6,

		[Display(Name = "OperatingSystemFamily_LinuxSles", ResourceType = typeof(EnumLocalization))]
		LinuxSles,

		[Display(Name = "OperatingSystemFamily_LinuxUbuntu", ResourceType = typeof(EnumLocalization))]
		LinuxUbuntu,

		[Display(Name = "OperatingSystemFamily_LinuxCentos", ResourceType = typeof(EnumLocalization))]
		LinuxCentos,

		[Display(Name = "OperatingSystemFamily_LinuxCentos5", ResourceType = typeof(EnumLocalization))]
		LinuxCentos5,

		[Display(Name = "OperatingSystemFamily_LinuxCentos6", ResourceType = typeof(EnumLocalization))]
		LinuxCentos6,

		[Display(Name = "OperatingSystemFamily_LinuxCentos7", ResourceType = typeof(EnumLocalization))]
		LinuxCentos7,

		[Display(Name = "OperatingSystemFamily_LinuxRedhat5", ResourceType = typeof(EnumLocalization))]
		LinuxRedhat5,

		[Display(Name = "OperatingSystemFamily_LinuxRedhat7", ResourceType = typeof(EnumLocalization))]
		LinuxRedhat7,

		[Display(Name = "OperatingSystemFamily_LinuxOracle5", ResourceType = typeof(EnumLocalization))]
		LinuxOracle5,

		[Display(Name = "OperatingSystemFamily_LinuxOracle6", ResourceType = typeof(EnumLocalization))]
		LinuxOracle6,

		[Display(Name = "OperatingSystemFamily_LinuxOracle7", ResourceType = typeof(EnumLocalization))]
		LinuxOracle7,

		[Display(Name = "OperatingSystemFamily_LinuxSles11", ResourceType = typeof(EnumLocalization))]
		LinuxSles11,

		[Display(Name = "OperatingSystemFamily_LinuxSles12", ResourceType = typeof(EnumLocalization))]
		LinuxSles12,

		/// <summary>
		/// Windows without a version is 30, numbered right after LinuxSles12 (29); like Linux it is
		/// an ordinary member, not a flag that can be combined with release members.
		/// </summary>
		[Display(Name = "OperatingSystemFamily_Windows", ResourceType = typeof(EnumLocalization))]
		Windows,

		[Display(Name = "OperatingSystemFamily_LinuxDebian7", ResourceType = typeof(EnumLocalization))]
		LinuxDebian7,

		[Display(Name = "OperatingSystemFamily_LinuxDebian8", ResourceType = typeof(EnumLocalization))]
		LinuxDebian8,

		[Display(Name = "OperatingSystemFamily_LinuxUbuntu12", ResourceType = typeof(EnumLocalization))]
		LinuxUbuntu12,

		[Display(Name = "OperatingSystemFamily_LinuxUbuntu13", ResourceType = typeof(EnumLocalization))]
		LinuxUbuntu13,

		[Display(Name = "OperatingSystemFamily_LinuxUbuntu14", ResourceType = typeof(EnumLocalization))]
		LinuxUbuntu14,

		[Display(Name = "OperatingSystemFamily_LinuxUbuntu15", ResourceType = typeof(EnumLocalization))]
		LinuxUbuntu15,

		/// <summary>
		/// Windows10 (37) and WindowsServer2016 (38) follow the Ubuntu releases, so comparing
		/// values with &lt; or &gt; does not order Windows releases: Windows81 is 12,
		/// WindowsServer2012R2 13 and Windows10 37.
		/// </summary>
		[Display(Name = "OperatingSystemFamily_Windows10", ResourceType = typeof(EnumLocalization))]
		Windows10,

		[Display(Name = "OperatingSystemFamily_WindowsServer2016", ResourceType = typeof(EnumLocalization))]
		WindowsServer2016,

		/// <summary>
		/// LinuxOracle (39) comes after LinuxOracle5 to LinuxOracle7 (25 to 27), so even within one
		/// distribution the numbers do not follow version order.
		/// </summary>
		[Display(Name = "OperatingSystemFamily_LinuxOracle", ResourceType = typeof(EnumLocalization))]
		LinuxOracle,

		[Display(Name = "OperatingSystemFamily_LinuxRedhat", ResourceType = typeof(EnumLocalization))]
		LinuxRedhat,

		[Display(Name = "OperatingSystemFamily_LinuxUbuntu16", ResourceType = typeof(EnumLocalization))]
		LinuxUbuntu16,

		[Display(Name = "OperatingSystemFamily_LinuxScientific", ResourceType = typeof(EnumLocalization))]
		LinuxScientific,

		[Display(Name = "OperatingSystemFamily_LinuxScientific5", ResourceType = typeof(EnumLocalization))]
		LinuxScientific5,

		[Display(Name = "OperatingSystemFamily_LinuxScientific6", ResourceType = typeof(EnumLocalization))]
		LinuxScientific6,

		[Display(Name = "OperatingSystemFamily_LinuxScientific7", ResourceType = typeof(EnumLocalization))]
		LinuxScientific7,

		[Display(Name = "OperatingSystemFamily_LinuxUbuntu17", ResourceType = typeof(EnumLocalization))]
		LinuxUbuntu17,

		[Display(Name = "OperatingSystemFamily_LinuxDebian9", ResourceType = typeof(EnumLocalization))]
		LinuxDebian9,

		[Display(Name = "OperatingSystemFamily_LinuxSled", ResourceType = typeof(EnumLocalization))]
		LinuxSled,

		[Display(Name = "OperatingSystemFamily_LinuxSled11", ResourceType = typeof(EnumLocalization))]
		LinuxSled11,

		[Display(Name = "OperatingSystemFamily_LinuxSled12", ResourceType = typeof(EnumLocalization))]
		LinuxSled12,

		[Display(Name = "OperatingSystemFamily_LinuxUbuntu18", ResourceType = typeof(EnumLocalization))]
		LinuxUbuntu18,

		/// <summary>
		/// WindowsServer2019 is 52, placed among Linux releases; counting from Unknown = 0 gives
		/// each member's number, here 52 members before it.
		/// </summary>
		[Display(Name = "OperatingSystemFamily_WindowsServer2019", ResourceType = typeof(EnumLocalization))]
		WindowsServer2019,

		[Display(Name = "OperatingSystemFamily_LinuxSles15", ResourceType = typeof(EnumLocalization))]
		LinuxSles15,

		[Display(Name = "OperatingSystemFamily_LinuxSled15", ResourceType = typeof(EnumLocalization))]
		LinuxSled15,

		[Display(Name = "OperatingSystemFamily_LinuxDebian10", ResourceType = typeof(EnumLocalization))]
		LinuxDebian10,

		[Display(Name = "OperatingSystemFamily_LinuxUbuntu19", ResourceType = typeof(EnumLocalization))]
		LinuxUbuntu19,

		/// <summary>
		/// LinuxRedhat8 (57), LinuxCentos8 (58), LinuxOracle8 (59) and LinuxScientific8 (60) sit
		/// together near the end, far from their earlier versions.
		/// </summary>
		[Display(Name = "OperatingSystemFamily_LinuxRedhat8", ResourceType = typeof(EnumLocalization))]
		LinuxRedhat8,

		[Display(Name = "OperatingSystemFamily_LinuxCentos8", ResourceType = typeof(EnumLocalization))]
		LinuxCentos8,

		[Display(Name = "OperatingSystemFamily_LinuxOracle8", ResourceType = typeof(EnumLocalization))]
		LinuxOracle8,

		[Display(Name = "OperatingSystemFamily_LinuxScientific8", ResourceType = typeof(EnumLocalization))]
		LinuxScientific8,

		[Display(Name = "OperatingSystemFamily_LinuxUbuntu20", ResourceType = typeof(EnumLocalization))]
		LinuxUbuntu20,

		/// <summary>
		/// Because values are positional, adding or removing any member above this one would move
		/// LinuxOpensuse12 off 62 and change what numbers already stored would decode to.
		/// </summary>
		[Display(Name = "OperatingSystemFamily_LinuxOpensuse12", ResourceType = typeof(EnumLocalization))]
		LinuxOpensuse12,

		/// <summary>
		/// Last member, 63; the trailing comma lets a new value be appended as 64 without editing
		/// this line.
		/// </summary>
		[Display(Name = "OperatingSystemFamily_LinuxOpensuse15", ResourceType = typeof(EnumLocalization))]
		LinuxOpensuse15,
	}
}
