/*
 * Extension methods that write Windows event log entries and catch any exception the write throws.
 * The exception is logged at debug level instead, so a failing event log does not interrupt the
 * caller.
 */
using System;
using System.Diagnostics;

using Replay.Logging;

namespace Replay.Common.Implementation.LogExtension
{
	public static class EventLogExtension
	{
		private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

		public static void SafeWriteEntry(
			this EventLog eventLog,
			string message,
			EventLogEntryType type,
			int eventId)
		{
			SafeWriteEntry(() => eventLog.WriteEntry(message, type, eventId));
		}

		public static void SafeWriteEntry(
			this EventLog eventLog,
			string message,
			EventLogEntryType type)
		{
			SafeWriteEntry(() => eventLog.WriteEntry(message, type));
		}

		/// <summary>
		/// Both public overloads pass their WriteEntry call in as a closure, so the try/catch lives
		/// in one place.
		/// </summary>
		private static void SafeWriteEntry(Action writeEntry)
		{
			try
			{
				writeEntry();
			}
			catch (Exception e)
			{
				// The log does not work; let's just suppress the error and log it.
				_logger.DebugException(e, "Failed to write entry");
			}
		}
	}
}
