/*
 * Reads a response body as a string and falls back to the caller's default text when reading
 * throws, logging the exception through one logger shared by the class.
 */
using System;
using Microsoft.Http;
using Replay.Logging;
namespace WCFClientBase
{
    public static class MicrosoftHttpExtensions
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public static string GetContentOrDefault(this HttpResponseMessage response, string defaultContent)
        {
            try
            {
                // A null response also throws inside this try and so yields the default.
                return response.Content.ReadAsString();
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Response content could not be read");
                return defaultContent;
            }
        }
    }
}
