/*
 * Polls checkAction, sleeping the interval between checks, until it returns true. By default it
 * checks every second for up to two minutes. Timing uses wall-clock DateTime.Now. Once the elapsed
 * time reaches the timeout it throws TimeoutException; a zero timeout throws without ever calling
 * the check.
 */
using System;

namespace Replay.Common.O3E.Phantom.Implementation
{
	public static class O3EOperationHelper
	{
		private static readonly TimeSpan OperationCompleteTimeout = TimeSpan.FromMinutes(2);
		private static readonly TimeSpan OperationCompleteCheckInterval = TimeSpan.FromSeconds(1);

		public static void WaitForOperationCompleted(Func<bool> checkAction)
		{
			WaitForOperationCompleted(checkAction, OperationCompleteCheckInterval, OperationCompleteTimeout);
		}

		public static void WaitForOperationCompleted(Func<bool> checkAction, TimeSpan operationCompleteCheckInterval, TimeSpan operationCompleteTimeout)
		{
			DateTime timeStart = DateTime.Now;

			while (DateTime.Now - timeStart < operationCompleteTimeout)
			{
				if (checkAction())
				{
					return;
				}

				System.Threading.Thread.Sleep(operationCompleteCheckInterval);
			}

			throw new TimeoutException();
		}
	}
}
