/*
 * Hooks each request's PostAcquireRequestState event. When the client sends Accept-Encoding and
 * the URL is not excluded, the response filter is wrapped in a GZip or Deflate compressing stream
 * with the matching Content-encoding header, and GZip wins when both are accepted. The raw URL is
 * upper-cased once, so the exclusion and Expires checks compare against upper-case literals.
 * Compressed .js and .css responses also get an Expires header one day ahead.
 */
using System;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Web;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// Compresses responses with Gzip or Deflate when the client accepts it.
    /// </summary>
    public class HttpCompressionModule : IHttpModule
    {
        #region IHttpModule Members
        public void Dispose()
        {
        }

        /// <summary>
        /// The handler is static and takes the request from HttpContext.Current, not from sender.
        /// </summary>
        public void Init(HttpApplication context)
        {
            context.PostAcquireRequestState += ContextPostAcquireRequestState;
        }
        #endregion

        /// <summary>
        /// Context for each request to add/remove Gzip/Deflate filter to response stream
        /// </summary>
        /// <param name="sender">The HttpApplication</param>
        /// <param name="e">Empty</param>
        private static void ContextPostAcquireRequestState(object sender, EventArgs e)
        {
            var context = HttpContext.Current;

            var response = context.Response;
            if (response.Filter is GZipStream)
            {
                //don't do anything if already operating on a Gzipstream
                return;
            }
            // Buffering is switched on before the checks below, so it stays on even for requests
            // that end up uncompressed, such as those without Accept-Encoding.
            response.BufferOutput = true;

            var request = context.Request;

            var accepts = request.Headers["Accept-Encoding"];
            if (string.IsNullOrEmpty(accepts))
            {
                return;
            }

            // Upper-casing lets the Contains checks match any casing: "/SignalR/hub" becomes
            // "/SIGNALR/HUB" and hits the "/SIGNALR/" exclusion.
            var rawUrl = request.RawUrl.ToUpperInvariant();
            if (!ValidForCompression(rawUrl))
            {
                return;
            }

            accepts = accepts.ToUpperInvariant();
            // A header of "gzip, deflate" contains GZIP and selects gzip. Deflate is used only
            // when GZIP is absent from the header.
            if (accepts.Contains("GZIP"))
            {
                response.AppendHeader("Content-encoding", "gzip");
                if (ValidForExpires(rawUrl))
                {
                    // The "R" format gives the RFC 1123 date form used in HTTP headers. The value
                    // is the current UTC time plus one day.
                    response.AppendHeader("Expires", DateTime.UtcNow.AddDays(1).ToString("R", CultureInfo.InvariantCulture));
                }
                // The compressing stream writes into the previous filter, so compressed bytes
                // still pass through that filter on their way out.
                response.Filter = new GZipStream(response.Filter, CompressionMode.Compress);
            }
            else
            {
                if (accepts.Contains("DEFLATE"))
                {
                    response.AppendHeader("Content-encoding", "deflate");
                    if (ValidForExpires(rawUrl))
                    {
                        response.AppendHeader("Expires", DateTime.UtcNow.AddDays(1).ToString("R", CultureInfo.InvariantCulture));
                    }
                    response.Filter = new DeflateStream(response.Filter, CompressionMode.Compress);
                }
            }
        }

        /// <summary>
        /// Worked example: "/IMG/LOGO.PNG" ends in .PNG and is not compressed,
        /// "/API/SIGNALR/NEGOTIATE" contains "/SIGNALR/" and is not compressed, and "/API/DATA" is
        /// compressed.
        /// </summary>
        private static bool ValidForCompression(string rawUrl)
        {
            if (rawUrl.EndsWith(".PNG", StringComparison.OrdinalIgnoreCase)
                || rawUrl.EndsWith(".JPG", StringComparison.OrdinalIgnoreCase)
                || rawUrl.EndsWith(".GIF", StringComparison.OrdinalIgnoreCase)
                || rawUrl.EndsWith(".ZIP", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            if (rawUrl.Contains("/SIGNALR/"))
            {
                return false;
            }
            if (rawUrl.Contains("DXUPLOADINGCALLBACK"))
            { // no compression for Devexpress Online Upload
                return false;
            }
            return true;
        }
        /// <summary>
        /// This is consulted only after a compression scheme has been chosen, so scripts and
        /// stylesheets sent uncompressed get no Expires header.
        /// </summary>
        private static bool ValidForExpires(string rawUrl)
        {
            if (rawUrl.EndsWith(".JS", StringComparison.OrdinalIgnoreCase)
                || rawUrl.EndsWith(".CSS", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }
    }
}
