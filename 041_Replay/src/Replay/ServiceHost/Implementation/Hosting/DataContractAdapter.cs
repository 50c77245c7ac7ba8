using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.Logging;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// DataContractAdapter is intended to provided serialization by <see cref="DataContractSerializer"/>
    /// of objects with <see cref="DataContractAttribute"/> annotations.
    /// </summary>
    internal static class DataContractAdapter
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        
        /// <summary>
        /// Deserializes the object graph from the http response stream.
        /// </summary>
        /// <returns>deserialized object</returns>
        /// <param name="e">request object that gets its response stream deserialized</param>
        /// <param name="serializer">Serializer.</param>
        public static object ReadContractFromStream(IHttpRequestEventArgs e, DataContractSerializer serializer)
        {
            // XmlDictionaryReaderQuotas.Max lifts the reader's default limits on depth, string
            // length and array length, so large object graphs deserialize without quota
            // exceptions. The request stream is read as UTF-8 from its current position.
            var reader = XmlDictionaryReader.CreateTextReader(e.RequestStream, Encoding.UTF8, XmlDictionaryReaderQuotas.Max, null);
            //the object we're trying to deserialize/cast
            return serializer.ReadObject(reader);
        }
        /// <summary>
        /// Deserializes the object graph from stream.
        /// </summary>
        /// <returns>The contract from stream.</returns>
        /// <param name="stream">Stream.</param>
        /// <param name="serializer">Serializer.</param>
        public static object ReadContractFromStream(Stream stream, DataContractSerializer serializer)
        {
            // Reads from the stream's current position, not from the start, so the caller must
            // position it first. The quotas are the same as for request bodies.
            var reader = XmlDictionaryReader.CreateTextReader(stream, Encoding.UTF8, XmlDictionaryReaderQuotas.Max, null);
            return serializer.ReadObject(reader);
        }

        /// <summary>
        /// Serializes the data contract argument into the http response.
        /// </summary>
        /// <param name="e">request object where its http response is written.</param>
        /// <param name="serializer">Serializer.</param>
        /// <param name="dataContract">object being serialized.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <remarks>
        /// <para>
        /// The dataContract is encoded in the following manner:
        /// <list type="bullet">
        /// <item>argument is written to memory stream encoded as XML and MD5 hashed</item>
        /// <item>hashed value is passed back in response header as ETag for future requests to use</item>
        /// <item>if the current request has an ETag value that equals the hash value then a 304 response is sent</item>
        /// <item>otherwise the memory stream is copied to the response stream</item>
        /// </list>
        /// </para>
        /// </remarks>
        public static void WriteContractToStream<T>(IHttpRequestEventArgs e, DataContractSerializer serializer, T dataContract)
        {
            // T adds no type information here; the serializer's own root type and known types
            // decide the XML. Value types are boxed on the way to WriteContract.
            WriteContract(e, serializer, dataContract);
        }

        /// <summary>
        /// Serializes the data contract argument into the http response. Use this version when the specific object type is not
        /// known at compile time (e.g. when this is a base object class)
        /// </summary>
        /// <param name="e">request object where its http response is written.</param>
        /// <param name="serializer">Serializer.</param>
        /// <param name="dataContract">object being serialized.</param>
        /// <remarks>
        /// <para>
        /// The dataContract is encoded in the following manner:
        /// <list type="bullet">
        /// <item>argument is written to memory stream encoded as XML and MD5 hashed</item>
        /// <item>hashed value is passed back in response header as ETag for future requests to use</item>
        /// <item>if the current request has an ETag value that equals the hash value then a 304 response is sent</item>
        /// <item>otherwise the memory stream is copied to the response stream</item>
        /// </list>
        /// </para>
        /// </remarks>
        public static void WriteContractToStream(IHttpRequestEventArgs e, DataContractSerializer serializer, object dataContract)
        {
            WriteContract(e, serializer, dataContract);
        }

        private static void WriteContract(IHttpRequestEventArgs e, DataContractSerializer serializer, object objectToWrite)
        {
            //serialize the object to a memory stream for writing it out to the response stream
            using (var objectStream = new MemoryStream())
            {
                // The whole graph is serialized into memory first, because the hash, the ETag and
                // ContentLength64 all need the complete bytes before any of the response is sent.
                var writer = XmlDictionaryWriter.CreateTextWriter(objectStream, Encoding.UTF8);
                serializer.WriteObject(writer, objectToWrite);
                // Without this flush, bytes still buffered in the writer would be missing from the
                // stream, and both the hash and the length would be short.
                writer.Flush();

                //get md hash value for eTag response handling (could be more efficient)
                objectStream.Position = 0;
                // ComputeHash reads from the current position, which is why the stream is rewound
                // just above; without the rewind it would hash zero bytes. The position afterwards
                // does not matter, because the write below uses the buffer and length directly.
                var hash = GetMD5Hash(objectStream);

                //check for eTag in request to avoid sending the response data 
                var eTag = e.Request.Headers["If-None-Match"];

                //setting the eTag header to facilitate caching (on the browser) for subsequent client requests 
                //whenever e is not null
                e.Response.Headers[HttpResponseHeader.ETag] = hash;
                // Only the response writes are guarded. Serialization and hashing failures above
                // propagate to the caller. The ETag test is a plain string comparison with the raw
                // If-None-Match value, so a quoted value, a list of tags or "*" never matches.
                try
                {
                    //send a null response if eTag is present and matches the hashed dataContract on the server
                    //resulting in a decrease in the response size which leads to bandwidth reduction and an increase in response time
                    //it's a mechanism to control caching behavior (and in turn performance)
                    if (hash == eTag)
                    {
                        // The ETag header is already set, so even a 304 response carries the
                        // current tag. No body is written.
                        e.Response.StatusCode = (int)HttpStatusCode.NotModified;
                        e.Response.ContentLength64 = 0;
                    }
                    else
                    {
                        e.Response.ContentType = "application/xml";
                        e.Response.ContentLength64 = objectStream.Length;
                        // GetBuffer returns the underlying array, which can be longer than the
                        // data, so the write is bounded by Length. Example: 1000 bytes of XML in a
                        // 1024-byte buffer writes 1000 bytes.
                        e.Response.OutputStream.Write(objectStream.GetBuffer(), 0, (int)objectStream.Length); //write the xml response
                    }
                    // Close ends the response for both branches, so nothing can be written to it
                    // afterwards.
                    e.Response.Close();
                }
                catch (HttpListenerException ex)
                {
                    // A client that disconnected while the response was written surfaces here. It
                    // is logged and not rethrown.
                    _logger.WarnException(ex, "Exception occurred writing to the Response, possibly due to a closed connection.");
                }
            }
        }

        /// <summary>
        /// Creates and returns the MD5 hash of the given stream.
        /// </summary>
        /// <param name="objectStream">Object stream.</param>
        private static string GetMD5Hash(Stream objectStream)
        {
            string hash;
            using (var md5Hash = MD5.Create())
            {
                // MD5 yields 16 bytes, and Base64 turns them into 24 characters, the last two
                // being "=" padding (16 bytes form 6 groups of 3, with the last group padded).
                hash = System.Convert.ToBase64String(md5Hash.ComputeHash(objectStream));
            }

            return hash;
        }
    }
}
