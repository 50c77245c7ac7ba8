/*
 * Data-less marker that may be placed at most once on an enum type.
 */
using System;

namespace Replay.Localization.Base.Contracts
{
	[AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
	public sealed class TemplateDisplayNamesAttribute : Attribute
	{
	}
}
