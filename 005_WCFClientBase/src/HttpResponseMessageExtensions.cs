/*
 * Turns an HTTP response into one of three outcomes: a logged pass, a thrown exception, or a
 * deserialized data contract. Check sorts the status code into informational, success and redirect
 * groups, which are only logged, and error groups, which throw. For most errors it first
 * deserializes the body as a ServerError through InternalGetContract. GetContract uses the same
 * private reader for a caller's type and disposes the response afterwards, whereas Check leaves
 * the response open. Both paths log through the caller's logger and report the method and URI.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using Microsoft.Http;
using Replay.Logging;
namespace WCFClientBase
{
    /// <summary>
    /// https://msdn.microsoft.com/en-us/library/microsoft.http.httpresponsemessageextensions_methods(VS.99).aspx
    /// </summary>
    public static class HttpResponseMessageExtensions
    {
        /// <summary>
        /// Checks the HttpResponseMessage for a successful status code.
        /// If the status code is a known client or server error (ie. 4xx-5xx)
        /// an exception will be thrown.
        /// </summary>
        /// <remarks>
        /// 1xx, 2xx: Success
        /// 3xx: You may not get the content you want
        /// 4xx, 5xx: You did not get what you want
        /// </remarks>
        public static void Check(this HttpResponseMessage message, Uri uri, string method, ILogger logger)
        {
            // Only message is validated here; uri, method and logger go straight into log calls
            // and exceptions.
            if (message == null)
                throw new ArgumentNullException("message");
            
            // Codes listed in no case, such as 418, match nothing, so the method returns without
            // logging or throwing.
            switch (message.StatusCode)
            {
                case HttpStatusCode.Continue:
                case HttpStatusCode.SwitchingProtocols:
                // Numbers cast to HttpStatusCode are matched by value just like the named enum
                // members.
                case (HttpStatusCode)102:
                    logger.Trace("{0} {1} completed with HTTP status code {2}",
                                method, uri, message.StatusCode);
                    break;

                case HttpStatusCode.OK:
                case HttpStatusCode.Created:
                case HttpStatusCode.Accepted:
                case HttpStatusCode.NonAuthoritativeInformation:
                case HttpStatusCode.NoContent:
                case HttpStatusCode.ResetContent:
                case HttpStatusCode.PartialContent:
                case (HttpStatusCode)207:
                case (HttpStatusCode)226:
                    logger.Trace("{0} {1} succeeded with HTTP status code {2}",
                                method, uri, message.StatusCode);
                    break;

                // Redirects do not throw; the body goes into the debug log, or the placeholder
                // text if reading it fails.
                case HttpStatusCode.MultipleChoices:
                case HttpStatusCode.Moved:
                case HttpStatusCode.Found:
                case HttpStatusCode.SeeOther:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.UseProxy:
                case HttpStatusCode.Unused:
                case HttpStatusCode.TemporaryRedirect:
                    logger.Debug("{0} {1} redirected with HTTP status code {2}\n{3}",
                                 method, uri, message.StatusCode, message.GetContentOrDefault("{Content could not be read}"));
                    break;

                // Unauthorized is kept apart from the other 4xx codes: it throws its own exception
                // type without reading the body.
                case HttpStatusCode.Unauthorized:
                    logger.Debug("{0} {1} failed with HTTP status code {2}",
                                 method, uri, message.StatusCode);
                    throw new HttpUnauthorizedRequestException(uri, method, message);

                case HttpStatusCode.BadRequest:
                case HttpStatusCode.PaymentRequired:
                case HttpStatusCode.Forbidden:
                case HttpStatusCode.NotFound:
                case HttpStatusCode.MethodNotAllowed:
                case HttpStatusCode.NotAcceptable:
                case HttpStatusCode.ProxyAuthenticationRequired:
                case HttpStatusCode.RequestTimeout:
                case HttpStatusCode.Conflict:
                case HttpStatusCode.Gone:
                case HttpStatusCode.LengthRequired:
                case HttpStatusCode.PreconditionFailed:
                case HttpStatusCode.RequestEntityTooLarge:
                case HttpStatusCode.RequestUriTooLong:
                case HttpStatusCode.UnsupportedMediaType:
                case HttpStatusCode.RequestedRangeNotSatisfiable:
                case HttpStatusCode.ExpectationFailed:
                case (HttpStatusCode)422:
                case (HttpStatusCode)423:
                case (HttpStatusCode)424:
                case (HttpStatusCode)425:
                case HttpStatusCode.UpgradeRequired:
                case (HttpStatusCode)428:
                case (HttpStatusCode)429:
                case (HttpStatusCode)431:
                case (HttpStatusCode)434:
                case (HttpStatusCode)444:
                case (HttpStatusCode)449:
                case (HttpStatusCode)451:
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.NotImplemented:
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.ServiceUnavailable:
                case HttpStatusCode.GatewayTimeout:
                case HttpStatusCode.HttpVersionNotSupported:
                case (HttpStatusCode)506:
                case (HttpStatusCode)507:
                case (HttpStatusCode)508:
                case (HttpStatusCode)509:
                case (HttpStatusCode)510:
                case (HttpStatusCode)511:
                    logger.Debug("{0} {1} failed with HTTP status code {2}",
                                 method, uri, message.StatusCode);
                    // The error body is expected to hold a ServerError contract; if it cannot be
                    // read or deserialized, InternalGetContract throws InvalidResponseException
                    // instead and the ClientServerErrorException below is never reached.
                    ServerError serverError = InternalGetContract<ServerError>(message, uri, method, logger);
                    throw new ClientServerErrorException(uri, method, serverError);
            }
        }

        /// <summary>
        /// Public entry for reading a typed body; knownTypes are handed to the
        /// DataContractSerializer so derived types in the payload can be resolved.
        /// </summary>
        public static T GetContract<T>(this HttpResponseMessage message, Uri uri, string method, ILogger logger,
                                       params Type[] knownTypes)
        {
            try
            {
                return InternalGetContract<T>(message, uri, method, logger, knownTypes);
            }
            finally
            {
                // The finally disposes the response whether deserialization succeeded or threw, so
                // the caller must not use the message afterwards.
                message.Dispose();
            }
        }

        private static T InternalGetContract<T>(this HttpResponseMessage message, Uri uri, string method,
                                                ILogger logger, params Type[] knownTypes)
        {
            try
            {
                // Buffering the content first lets GetContentOrDefault in the catch block read the
                // body again for the log after a failed parse.
                message.Content.LoadIntoBuffer();
                return message.Content.ReadAsDataContract<T>(new System.Runtime.Serialization.DataContractSerializer(typeof(T), knownTypes));
            }
            catch (Exception x)
            {
                // Any failure here, including a failed buffer load, is logged with the type name,
                // request and raw body.
                logger.Error("Error while deserialize {0} object. {1} {2} failed with HTTP status code {3}: \n{4}", typeof(T).Name,
                             method, uri, message.StatusCode, message.GetContentOrDefault("{Content could not be read}"));
                // The original exception becomes the inner exception, so the serializer's error
                // detail is kept for callers.
                throw new InvalidResponseException(uri, method, message, x);
            }
        }
    }

}
