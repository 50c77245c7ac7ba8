using System;
using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Transfer
{
	/// <summary>
	/// Target component type,
	/// used for determining what log needs truncation at target whatever it was truncated on source.
	/// </summary>
	[Flags]
	public enum TargetComponentTypes
	{
		/// <summary>
		/// None.
		/// </summary>
		[Display(Name = "LogTruncationTarget_None", ResourceType = typeof(EnumLocalization))]
		None = 0,

		/// <summary>
		/// SQL Server components will be truncated on source, and we should truncate them at target.
		/// </summary>
		[Display(Name = "LogTruncationTarget_Sql", ResourceType = typeof(EnumLocalization))]
		SqlServer = 1,

		/// <summary>
		/// Exchange Server components will be truncated on source, and we should truncate them at target.
		/// </summary>
		[Display(Name = "LogTruncationTarget_Exchange", ResourceType = typeof(EnumLocalization))]
		ExchangeServer = 0x1 << 1, //2

		/// <summary>
		/// Exchange and SQL.
		/// </summary>
		[Display(Name = "LogTruncationTarget_All", ResourceType = typeof(EnumLocalization))]
		All = SqlServer | ExchangeServer
	}
}
