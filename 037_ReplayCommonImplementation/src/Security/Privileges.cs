/*
 * Enables a named privilege and returns a disposable that reverts it, so callers can scope the
 * privilege with using. If creating the restorer fails, the privilege is reverted before the
 * exception is rethrown.
 */
using System;

using Replay.Common.Contracts.Security;
using Replay.Logging;

namespace Replay.Common.Implementation.Security
{
	public static class Privileges
	{
		private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

		public static IDisposable Enable(PrivilegeName privilegeName)
		{
			_logger.Trace("Enabling privilege '{0}'", privilegeName.Name);

			var priv = new Privilege(privilegeName.Name);

			priv.Enable();

			try
			{
				return new PrivilegeRestorer(priv);
			}
			catch
			{
				// Without this, a failure here would leave the privilege enabled with no object to
				// undo it.
				priv.Revert();

				throw;
			}
		}

		private class PrivilegeRestorer : IDisposable
		{
			private readonly Privilege _priv;

			public PrivilegeRestorer(Privilege priv)
			{
				_priv = priv;
			}

			public void Dispose()
			{
				_logger.Trace("Restoring previous privileges");

				if (_priv.NeedToRevert)
				{
					_priv.Revert();
				}
			}
		}
	}
}
