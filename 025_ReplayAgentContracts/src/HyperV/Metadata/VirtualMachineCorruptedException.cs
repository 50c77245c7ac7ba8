/*
 * Exception type built on ReplayException with the usual four constructors. The protected
 * constructor, which takes SerializationInfo and StreamingContext, lets the runtime rebuild the
 * exception when it is deserialized, as [Serializable] requires.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.HyperV.Metadata
{
	/// <summary>
	/// This exception is thrown when a protected VM is corrupted.
	/// </summary>
	[Serializable]
	public class VirtualMachineCorruptedException : Common.Contracts.ReplayException
	{
		public VirtualMachineCorruptedException(string message)
			: base(message)
		{ }

		public VirtualMachineCorruptedException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		public VirtualMachineCorruptedException()
		{ }

		protected VirtualMachineCorruptedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{ }
	}
}
