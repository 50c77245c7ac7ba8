/*
 * Turns an HTTP failure status into an exception whose message names the service URI for NotFound
 * and otherwise gives the status name.
 */
using System;
using System.Net;

namespace Replay.Core.Client
{
	public class CoreClientHttpErrorException : Exception
	{
		public CoreClientHttpErrorException(Uri uri, HttpStatusCode statusCode) : base(GetStatusCodeMessage(uri, statusCode))
		{
		}

		public static string GetStatusCodeMessage(Uri uri, HttpStatusCode statusCode)
		{
			if (statusCode == HttpStatusCode.NotFound)
			{
				return "Service not found at '" + uri.AbsoluteUri + "'.";
			}

			// For example, InternalServerError yields the message "InternalServerError".
			return statusCode.ToString();
		}
	}
}
