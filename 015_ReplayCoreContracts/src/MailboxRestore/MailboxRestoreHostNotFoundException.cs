/*
 * Exception raised when connecting to the mailbox restore host fails, derived from
 * ReplayException. It offers the usual constructor set, including a culture-aware formatting
 * overload and the protected serialization constructor.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.MailboxRestore
{
	/// <summary>
	/// Will be thrown when connecting to the mailbox restore host throws an exception
	/// </summary>
	[Serializable]
	public class MailboxRestoreHostNotFoundException : ReplayException
	{
		public MailboxRestoreHostNotFoundException()
		{
		}

		public MailboxRestoreHostNotFoundException(string message)
			: base(message)
		{
		}

		public MailboxRestoreHostNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public MailboxRestoreHostNotFoundException(Exception innerException)
			: base(CoreContractsLocalization.AgentIsOffline, innerException)
		{
		}

		/// <summary>
		/// Formats formatMessage with args under CoreContractsLocalization.Culture. For example,
		/// "Host {0} down" with "srv1" gives "Host srv1 down". Too few args for the placeholders
		/// makes String.Format throw FormatException.
		/// </summary>
		public MailboxRestoreHostNotFoundException(Exception innerException, string formatMessage, params object[] args)
			: base(String.Format(CoreContractsLocalization.Culture, formatMessage, args), innerException)
		{
		}

		/// <summary>
		/// Needed so that the Serializable exception can be rebuilt from serialized data.
		/// </summary>
		protected MailboxRestoreHostNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
