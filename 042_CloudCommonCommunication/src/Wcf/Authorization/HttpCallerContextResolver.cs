/*
 * Reads the CallerContext that CallWithContext placed in the "rr-uc" request header, URL-decoding
 * it and deserializing it from JSON.
 */
using System;
using System.Net;
using System.ServiceModel.Web;
using Cloud.Common.Contracts.Serialization;

namespace Cloud.Common.Communication.Wcf.Authorization
{
    public class HttpCallerContextResolver : ICallerContextResolver
    {
        public CallerContext GetCallerContext()
        {
            var encodedSerializedContext = WebOperationContext.Current.IncomingRequest.Headers["rr-uc"];
            // A missing or blank header is refused with UnauthorizedAccessException instead of
            // being treated as an internal call.
            if (string.IsNullOrWhiteSpace(encodedSerializedContext))
                throw new UnauthorizedAccessException(Localization.ActionIsNotAllowedForThisClient);
            var serializedContext = WebUtility.UrlDecode(encodedSerializedContext);
            
            return SerializationHelper.DeserializeFromJsonString<CallerContext>(serializedContext);
        }
    }
}
