/*
 * Creates a parser wired to five callbacks: a group opening and closing by name, plus named array,
 * string and integer values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Replay.Agent.Implementation.LVM
{
	public interface IPhysicalVolumeGroupMetadataParserFactory
	{
		IPhysicalVolumeGroupMetadataParser Create(Action<String> groupClosedEvent, Action<String> groupOpenEvent, 
			Action<String, IList<Object>> newArrayValueEvent, Action<String, String> newStringValueEvent, 
			Action<String, long> newIntegerValueEvent);
	}
}
