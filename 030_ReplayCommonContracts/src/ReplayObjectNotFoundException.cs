using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts
{
	/// <summary>
	/// Represents an expected error. Exception indicates that Replay object was not found.
	/// </summary>
	[Serializable]
	public class ReplayObjectNotFoundException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayObjectNotFoundException" /> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public ReplayObjectNotFoundException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayObjectNotFoundException" /> class.
		/// </summary>
		/// <param name="message">Error message.</param>
		/// <param name="innerException">Inner exception.</param>
		public ReplayObjectNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayObjectNotFoundException" /> class.
		/// 
		/// Don't use this constructor!
		/// This constructor was added for serialization.
		/// </summary>
		public ReplayObjectNotFoundException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayObjectNotFoundException" /> class.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected ReplayObjectNotFoundException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
	}
}
