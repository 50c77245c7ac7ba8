using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.ReplayEngine
{
	/// <summary>
	/// Represents Replay Engine Unavailable exception.
	/// </summary>
	[Serializable]
	public class ReplayEngineUnavailableException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayEngineUnavailableException" /> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public ReplayEngineUnavailableException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayEngineUnavailableException" /> class.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="innerException">The inner exception.</param>
		public ReplayEngineUnavailableException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayEngineUnavailableException" /> class.
		/// 
		/// Don't use this constructor!
		/// This constructor was added for serialization.
		/// </summary>
		public ReplayEngineUnavailableException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayEngineUnavailableException" /> class.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected ReplayEngineUnavailableException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
	}
}
