/*
 * A stub IWmiSqlServerProvider: GetWmiObject always throws NotSupportedException, and ClearCache
 * does nothing.
 */
using System;
using Replay.Common.Contracts.Sql;
using Replay.Common.Contracts.WmiApi;

namespace Replay.Common.Implementation.Sql
{
	public class WmiSqlServerProviderLinux : IWmiSqlServerProvider
	{

		public IWmi GetWmiObject(
			ConnectionInfo connectionInfo,
			bool reestablishWmiConnection = false)
		{
			throw new NotSupportedException();
		}

		public void ClearCache()
		{
		}
	}
}
