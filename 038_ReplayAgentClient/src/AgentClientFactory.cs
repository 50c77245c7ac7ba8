/*
 * Supplies the factory that creates agent clients, plus two exceptions that carry a
 * server-reported error or an HTTP status as a readable message.
 */
using System;
using System.Net;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public class AgentClientFactory : IAgentClientFactory
    {
        /// <summary>
        /// Returns a new AgentClient on every call, with no caching. Two calls with the same
        /// address give independent clients with separate settings.
        /// </summary>
        public IAgentClient Create(Uri uri)
        {
            return new AgentClient(uri);
        }
    }

    public class AgentClientServerErrorException : Exception
    {
        public AgentClientServerErrorException(ServerError serverError)
            : base(serverError.Message, serverError.ServerException.Exception)
        {
            _serverError = serverError;
        }

        private ServerError _serverError;
        public ServerError ServerError { get { return _serverError; } }
    }

    public class AgentClientHttpErrorException : Exception
    {
        public AgentClientHttpErrorException(Uri uri, HttpStatusCode statusCode) : base(GetStatusCodeMessage(uri, statusCode))
        {
        }

        /// <summary>
        /// A 404 yields "Service not found at" plus the absolute address. Any other code yields the
        /// enum name, so 500 gives InternalServerError.
        /// </summary>
        public static string GetStatusCodeMessage(Uri uri, HttpStatusCode statusCode)
        {
            if (statusCode == HttpStatusCode.NotFound)
            {
                return "Service not found at '" + uri.AbsoluteUri + "'.";
            }

            return statusCode.ToString();
        }
    }
}
