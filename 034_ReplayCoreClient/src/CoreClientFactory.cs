/*
 * Builds one new CoreClient per call for the given service URI.
 */
using System;

namespace Replay.Core.Client
{
	public class CoreClientFactory : ICoreClientFactory
	{
		public CoreClientFactory()
		{
		}

		public ICoreClient Create(Uri uri)
		{
			return new CoreClient(uri);
		}
	}
}
