/*
 * Exception for failed credentials, built on AggregateException so that it can carry several inner
 * errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Replay.Core.Contracts.Agents
{
	[Serializable]
	public class InvalidCredentialsException : AggregateException
	{
		public InvalidCredentialsException()
			: base()
		{
		}

		public InvalidCredentialsException(string message)
			: base(message)
		{
		}

		public InvalidCredentialsException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// The message passed to the base is the given message followed by the messages of all the
		/// inner exceptions, one per line.
		/// </summary>
		public InvalidCredentialsException(string message, IEnumerable<Exception> innerExceptions)
			: base(CreateCumulativeMessage(message, innerExceptions), innerExceptions)
		{
		}

		/// <summary>
		/// Seeds a StringBuilder with baseMessage and a line break, then appends each inner message
		/// with its own line break. Base "Failed" with inner messages "A" and "B" gives three
		/// lines: Failed, A, B. With no inner exceptions the result is baseMessage plus a line
		/// break; a null sequence makes LINQ's Aggregate throw ArgumentNullException.
		/// </summary>
		private static string CreateCumulativeMessage(string baseMessage, IEnumerable<Exception> innerExceptions)
		{
			return innerExceptions
				.Aggregate(new StringBuilder(baseMessage).AppendLine(), (builder, exception) => builder.AppendLine(exception.Message))
				.ToString();
		}

		protected InvalidCredentialsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
