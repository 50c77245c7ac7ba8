/*
 * Builds a new PhysicalVolumeGroupMetadataParser on every call and passes it the builder's
 * callbacks.
 */
using System;
using System.Collections.Generic;

namespace Replay.Agent.Implementation.LVM
{
	public class PhysicalVolumeGroupMetadataParserFactory : IPhysicalVolumeGroupMetadataParserFactory
	{
		#region IPhysicalVolumeGroupMetadataParserFactory

		public IPhysicalVolumeGroupMetadataParser Create(Action<string> groupClosedEvent,
																										 Action<string> groupOpenEvent,
																										 Action<string, IList<object>> newArrayValueEvent,
																										 Action<string, string> newStringValueEvent,
																										 Action<string, long> newIntegerValueEvent)
		{
			// The callbacks are passed in the order they arrive, so the caller's argument order
			// decides which handler receives each event.
			return new PhysicalVolumeGroupMetadataParser(groupClosedEvent, groupOpenEvent, newArrayValueEvent, newStringValueEvent, newIntegerValueEvent);
		}
		#endregion
	}
}
