/*
 * Event data that carries the identifier of a changed item, typed as T.
 */
using System;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
	public class ItemChangedEventArgs<T> : EventArgs
	{
		public T ItemId { get; set; }
	}
}
