/*
 * Exception for an attempt to open a database that is already open, built on ReplayException. It
 * offers the usual constructor set, including a formatting overload and the protected
 * serialization constructor that a Serializable exception needs.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.MailboxRestore
{
	/// <summary>
	/// Will be thrown when attempting to open a database that is already open
	/// </summary>
	[Serializable]
	public class DatabaseAlreadyOpenedException : ReplayException
	{
		public DatabaseAlreadyOpenedException()
		{
		}

		public DatabaseAlreadyOpenedException(string message)
			: base(message)
		{
		}

		public DatabaseAlreadyOpenedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public DatabaseAlreadyOpenedException(Exception innerException)
			: base(CoreContractsLocalization.AgentIsOffline, innerException)
		{
		}

		/// <summary>
		/// Builds the message with String.Format under CoreContractsLocalization.Culture. For
		/// example, "Database {0} busy" with "DB1" gives "Database DB1 busy". A placeholder index
		/// beyond args makes String.Format throw FormatException.
		/// </summary>
		public DatabaseAlreadyOpenedException(Exception innerException, string formatMessage, params object[] args)
			: base(String.Format(CoreContractsLocalization.Culture, formatMessage, args), innerException)
		{
		}

		/// <summary>
		/// Lets the inherited exception state be rebuilt when the exception is deserialized.
		/// </summary>
		protected DatabaseAlreadyOpenedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
