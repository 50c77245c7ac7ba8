using Replay.Common.Contracts.Resources;
using System.ComponentModel.DataAnnotations;

namespace Replay.Common.Contracts.Transfer
{
	/// <summary>
	/// Priority. one or most high (Highest) and one or most low (Lowest), default (Normal).
	/// </summary>
	public enum Priority
	{
		/// <summary>
		/// Priority is not defined.
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// Priority level 1.
		/// </summary>
		[Display(Name = "Priority_One", ResourceType = typeof(EnumLocalization))]
		One = 1,

		/// <summary>
		/// Priority level 2.
		/// </summary>
		[Display(Name = "Priority_Two", ResourceType = typeof(EnumLocalization))]
		Two = 2,

		/// <summary>
		/// Priority level 3.
		/// </summary>
		[Display(Name = "Priority_Three", ResourceType = typeof(EnumLocalization))]
		Three = 3,

		/// <summary>
		/// Priority level 4.
		/// </summary>
		[Display(Name = "Priority_Four", ResourceType = typeof(EnumLocalization))]
		Four = 4,

		/// <summary>
		/// Priority level 5.
		/// </summary>
		[Display(Name = "Priority_Five", ResourceType = typeof(EnumLocalization))]
		Five = 5,

		/// <summary>
		/// Priority level 6.
		/// </summary>
		[Display(Name = "Priority_Six", ResourceType = typeof(EnumLocalization))]
		Six = 6,

		/// <summary>
		/// Priority level 7.
		/// </summary>
		[Display(Name = "Priority_Seven", ResourceType = typeof(EnumLocalization))]
		Seven = 7,

		/// <summary>
		/// Priority level 8.
		/// </summary>
		[Display(Name = "Priority_Eight", ResourceType = typeof(EnumLocalization))]
		Eight = 8,

		/// <summary>
		/// Priority level 9.
		/// </summary>
		[Display(Name = "Priority_Nine", ResourceType = typeof(EnumLocalization))]
		Nine = 9,

		/// <summary>
		/// Priority level 10.
		/// </summary>
		[Display(Name = "Priority_Ten", ResourceType = typeof(EnumLocalization))]
		Ten = 10,

		/// <summary>
		/// Highest priority. Same as priority level 1.
		/// </summary>
		[Display(Name = "Priority_One", ResourceType = typeof(EnumLocalization))]
		Highest = One,

		/// <summary>
		/// Lowest priority. Same as priority level 10.
		/// </summary>
		[Display(Name = "Priority_Ten", ResourceType = typeof(EnumLocalization))]
		Lowest = Ten,

		/// <summary>
		/// Default priority. Same as priority level 5.
		/// </summary>
		[Display(Name = "Priority_Five", ResourceType = typeof(EnumLocalization))]
		Default = Five,
	}
}
