/*
 * Data-less marker that may be placed at most once on a field.
 */
using System;

namespace Replay.Core.Contracts.BackgroundJobs
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class NonRetryingAttribute : Attribute
	{
	}
}
