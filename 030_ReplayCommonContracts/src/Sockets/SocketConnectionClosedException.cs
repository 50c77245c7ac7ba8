using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Sockets
{
	/// <summary>
	/// Represents an expected error which occurs in case of a socket connection abortion.
	/// </summary>
	[Serializable]
	public class SocketConnectionClosedException : ReplayException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SocketConnectionClosedException" /> class.
		/// </summary>
		public SocketConnectionClosedException()
			: base(SocketsLocalization.SocketConnectionCloseExceptionMessage)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SocketConnectionClosedException" /> class.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected SocketConnectionClosedException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
	}
}
