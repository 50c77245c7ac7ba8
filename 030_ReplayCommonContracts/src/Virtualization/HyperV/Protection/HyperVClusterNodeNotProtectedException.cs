/*
 * Serializable exception derived from ReplayException for a Hyper-V cluster node that is not
 * protected; it adds no state and only passes its constructors through to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
	[Serializable]
	public class HyperVClusterNodeNotProtectedException : ReplayException
	{
		public HyperVClusterNodeNotProtectedException(string message) : base(message)
		{
		}

		public HyperVClusterNodeNotProtectedException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public HyperVClusterNodeNotProtectedException()
		{

		}

		/// <summary>
		/// The serialization constructor lets the exception be rebuilt from serialized data.
		/// </summary>
		protected HyperVClusterNodeNotProtectedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{

		}
	}
}
