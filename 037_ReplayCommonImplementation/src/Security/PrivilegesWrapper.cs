/*
 * Exposes the static Privileges.Enable through an interface so it can be injected or replaced.
 */
using System;

using Replay.Common.Contracts.Security;

namespace Replay.Common.Implementation.Security
{
	public class PrivilegesWrapper : IPrivilegesWrapper
	{
		public IDisposable Enable(PrivilegeName privilegeName)
		{
			return Privileges.Enable(privilegeName);
		}
	}
}
