/*
 * Two IAsyncOperation implementations that act when Process is called. The in-memory one invokes
 * its stored delegate. The HTTP one parses a method name, sends a request through its client, URI
 * and content, and disposes the response unread. All properties must be set before Process is
 * called.
 */
using System;
using System.Globalization;

using Microsoft.Http;
using ServiceHost.InMemoryHosting;

namespace WCFClientBase
{
    public class AsyncOperationInMemory : IAsyncOperation, IDisposable
    {
        public Action Action
        {
            get;
            set;
        }

        public void Process()
        {
            Action();
        }

        public void Dispose() { }
    }

    public class AsyncOperationHttp : IAsyncOperation, IDisposable
    {
        public string HttpMethod
        {
            get;
            set;
        }

        public Uri Uri
        {
            get;
            set;
        }

        public HttpClient HttpClient
        {
            get;
            set;
        }

        public HttpContent HttpContent
        {
            get;
            set;
        }

        public void Process()
        {
            Microsoft.Http.HttpMethod httpMethod;

            // Parsing ignores case, so "get" or "Post" match Microsoft.Http.HttpMethod members; an
            // unrecognised name throws here, before any request is sent.
            if (!Enum.TryParse(HttpMethod, true, out httpMethod))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "'{0}' is invalid HTTP method", HttpMethod));
            }

            // Only an exception from Send reaches the caller, because the response body is never
            // read.
            using (var responseMessage = HttpClient.Send(httpMethod, Uri.ToString(), null, HttpContent))
            {
            }
        }
	
	    public void Dispose()
        {
            // Resetting each field to null after disposing it makes a second Dispose call do
            // nothing.
            if(null != HttpClient)
            {
                HttpClient.Dispose();
                HttpClient = null;
            }

            if(null != HttpContent)
            {
                HttpContent.Dispose();
                HttpContent = null;
            }
        }
    }
}
