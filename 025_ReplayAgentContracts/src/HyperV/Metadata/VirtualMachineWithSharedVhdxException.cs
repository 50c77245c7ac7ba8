using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Agent.Contracts.HyperV.Metadata
{
	/// <summary>
	/// This exception is thrown when a protected VM has a .VHDX file, shared with different VM.
	/// </summary>
	[Serializable]
	public class VirtualMachineWithSharedVhdxException : ReplayException
	{
		public VirtualMachineWithSharedVhdxException(string message)
			: base(message)
		{ }

		public VirtualMachineWithSharedVhdxException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		public VirtualMachineWithSharedVhdxException()
		{ }

		/// <summary>
		/// Deserialization constructor, required by the Serializable pattern for exceptions.
		/// </summary>
		protected VirtualMachineWithSharedVhdxException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{ }
	}
}
