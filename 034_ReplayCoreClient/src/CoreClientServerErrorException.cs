/*
 * Carries a ServerError as an exception: it takes its message and inner exception from that error
 * and keeps the error readable through ServerError.
 */
using System;
using WCFClientBase;

namespace Replay.Core.Client
{
	public class CoreClientServerErrorException : Exception
	{
		private ServerError _serverError;

		public CoreClientServerErrorException(ServerError serverError) : base(serverError.Message, serverError.ServerException.Exception)
		{
			_serverError = serverError;
		}

		public ServerError ServerError
		{
			get
			{
				return _serverError;
			}
		}
	}
}
