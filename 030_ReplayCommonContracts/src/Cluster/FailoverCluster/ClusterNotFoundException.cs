using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cluster.FailoverCluster
{
	/// <summary>
	/// Represents an expected error. Cluster resource for original volume was not found.
	/// </summary>
	[Serializable]
	public class ClusterNotFoundException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ClusterNotFoundException" /> class.
		/// </summary>
		public ClusterNotFoundException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ClusterNotFoundException" /> class.
		/// </summary>
		/// <param name="message">Error message.</param>
		public ClusterNotFoundException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ClusterNotFoundException" /> class.
		/// </summary>
		/// <param name="message">Error message.</param>
		/// <param name="innerException">Inner exception.</param>
		public ClusterNotFoundException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ClusterNotFoundException" /> class.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected ClusterNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
