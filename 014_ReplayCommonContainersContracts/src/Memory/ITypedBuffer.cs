/*
 * Memory buffer read as indexable, enumerable struct elements, with an element count, an element
 * size and a copy-out to an array.
 */
using System;
using System.Collections.Generic;

namespace Replay.Common.Containers.Contracts.Memory
{
	public interface ITypedBuffer<TType> : IBuffer, IEnumerable<TType> where TType : struct
	{
		uint ElementCount { get; }
		uint ElementSize { get; }

		TType this[int index] { get; set; }

		TType[] ToArray();
	}
}
