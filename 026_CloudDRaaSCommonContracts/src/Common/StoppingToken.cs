/*
 * Provides one-way stop signalling: a StoppingTokenSource holds a flag that Stop sets and that
 * nothing here clears, and each StoppingToken reads that flag from the source it was built with.
 * Token hands out a fresh object on every read, but all of them share one source, so each one sees
 * a Stop made later.
 */
using System;

namespace Cloud.DRaaS.Common.Contracts.Common
{
	public class StoppingTokenSource
	{
		private bool _isStoppingRequested = false;

		public StoppingToken Token
		{
			get { return new StoppingToken(this); }
		}

		public bool IsStoppingRequested
		{
			get { return _isStoppingRequested; }
		}

		public void Stop()
		{
			_isStoppingRequested = true;
		}
	}

	public class StoppingToken
	{
		private readonly StoppingTokenSource _stoppingTokenSource;

		public StoppingToken(StoppingTokenSource stoppingTokenSource)
		{
			_stoppingTokenSource = stoppingTokenSource;
		}

		private StoppingToken()
			: this(null)
		{
		}

		public static StoppingToken None
		{
			get { return new StoppingToken(); }
		}

		public bool IsStoppingRequested
		{
			// None builds a token with a null source, so that token never reports a stop and its
			// ThrowIfStopRequested never throws.
			get { return _stoppingTokenSource != null && _stoppingTokenSource.IsStoppingRequested;  }
		}

		public void ThrowIfStopRequested()
		{
			if (IsStoppingRequested)
			{
				throw new StopRequestedException();
			}
		}
	}

	[Serializable]
	public class StopRequestedException : Exception
	{
		public StopRequestedException()
		{	
		}

		public StopRequestedException(string errorMessage) : base(errorMessage)
		{}

		public StopRequestedException(string errorMessage, Exception innerException) : base(errorMessage, innerException)
		{}

	}
}
