using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.ReplayEngine
{
	/// <summary>
	/// Represents Replay engine authentication exception.
	/// </summary>
	[Serializable]
	public class ReplayEngineAuthenticationException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayEngineAuthenticationException" /> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public ReplayEngineAuthenticationException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayEngineAuthenticationException" /> class.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="innerException">The inner exception.</param>
		public ReplayEngineAuthenticationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayEngineAuthenticationException" /> class.
		/// 
		/// Don't use this constructor!
		/// This constructor was added for serialization.
		/// </summary>
		public ReplayEngineAuthenticationException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayEngineAuthenticationException" /> class.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected ReplayEngineAuthenticationException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
	}
}
