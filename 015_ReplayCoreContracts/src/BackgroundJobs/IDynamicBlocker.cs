/*
 * Notifies subscribers through a plain EventHandler event whenever its blocking condition changes.
 */
using System;

namespace Replay.Core.Contracts.BackgroundJobs
{
	public interface IDynamicBlocker
	{
		event EventHandler ConditionChanged;
	}
}
