using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts
{
	/// <summary>
	/// Represents an error which is expected to be occurred in normal work of Replay software.
	/// </summary>
	[Serializable]
	public class ReplayException : Exception
	{
		/// <summary>
		/// Defaults to true, so an exception counts as important unless MarkUnimportant or the
		/// setter clears it.
		/// </summary>
		bool _isImportant = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayException" /> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public ReplayException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayException" /> class.
		/// </summary>
		/// <param name="message">Error message.</param>
		/// <param name="innerException">Inner exception.</param>
		public ReplayException(string message, Exception innerException)
			: base(message, innerException)
		{
			// The inner exception is demoted so only this outer ReplayException is reported as
			// important, not every link of the chain.
			MarkUnimportant(innerException);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayException" /> class.
		/// 
		/// Don't use this constructor!
		/// It was added just for additional reliability
		/// (exception thrown while executing this constructor is meaningless).
		/// </summary>
		public ReplayException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReplayException" /> class.
		/// 
		/// Don't use this constructor!
		/// This constructor was added for serialization.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected ReplayException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
			// The IsImportant entry is missing when the data comes from an exception not written
			// by this class, so the field keeps its default of true.
			try
			{
				_isImportant = info.GetBoolean("IsImportant");
			}
			catch (SerializationException)
			{
				// Do nothing because it may be that Replay exception generated not in Replay service.
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this error is important for server admin.
		/// </summary>
		public bool IsImportant
		{
			get
			{
				return _isImportant;
			}
			set
			{
				_isImportant = value;
			}
		}

		/// <summary>
		/// Overriden GetObjectData.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serialization context.</param>
		public override void GetObjectData(
			SerializationInfo info,
			StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The key must match the one read in the serialization constructor, or the flag is
			// lost across a round trip.
			info.AddValue("IsImportant", _isImportant);
		}

		/// <summary>
		/// Marks specified exception and all exceptions from inner exception chain as unimportant.
		/// </summary>
		/// <param name="ex">Exception to be marked as unimportant.</param>
		protected static void MarkUnimportant(Exception ex)
		{
			var exceptions = new List<Exception>();

			// An AggregateException is unwrapped one level only: its direct inner exceptions are
			// checked, but the aggregate itself and any deeper inner exceptions are not.
			var aggregateException = ex as AggregateException;
			if (aggregateException != null)
			{
				exceptions.AddRange(aggregateException.InnerExceptions);
			}
			else
			{
				exceptions.Add(ex);
			}

			// Exceptions that are not ReplayException have no flag and are skipped; a null ex adds
			// one null entry, which the cast also skips.
			foreach (Exception exception in exceptions)
			{
				var replayException = exception as ReplayException;
				if (replayException != null)
				{
					replayException.IsImportant = false;
				}
			}
		}
	}
}
