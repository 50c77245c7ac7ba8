/*
 * Lets ASP.NET's HttpRuntime process a request that arrived on a listener connection, by standing
 * in for the worker request it reads and writes through. The constructor keeps the raw URL and the
 * request header collection and adds a request id header. Process splits the path into file path,
 * path info and a mapped physical path, installs an HttpContext and passes this object to
 * HttpRuntime, which then calls the Get and Send overrides to read the request and write the
 * response. Nearly every override runs inside ExpectRemotingException, which logs a failure and
 * returns a default value instead of throwing. File responses are streamed in 64 KB chunks, and an
 * If-Modified-Since header can produce a 304.
 */
namespace Replay.ServiceHost.Implementation.Hosting
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.IO;
    using System.Security;
    using System.Security.Permissions;
    using System.Text;
    using System.Web;

    using global::Replay.Logging;
    using global::Replay.Profiling;

    using Microsoft.Win32.SafeHandles;

    public class WebRequest : HttpWorkerRequest
    {

        /// <summary>
        /// One logger shared by all instances, used only by ExpectRemotingException.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly WebConnection _connection;
        /// <summary>
        /// An unrestricted permission set, asserted before the connection's address, connected
        /// state, input stream and Close are used.
        /// </summary>
        private readonly IStackWalk _connectionPermission;
        private readonly WebHost _host;
        private readonly string _rawUrl;
        private readonly NameValueCollection _requestHeaders;
        /// <summary>
        /// Known request header values cached by HttpWorkerRequest header index; filled on first
        /// lookup and guarded by a lock on the dictionary itself.
        /// </summary>
        private readonly Dictionary<int, string> _knownRequestHeaders;
        /// <summary>
        /// _filePath, _path, _pathInfo and _pathTranslated are set by ParseRequestLine before
        /// HttpRuntime runs; _queryString is filled lazily by GetQueryString.
        /// </summary>
        private string _filePath;
        private string _path;
        private string _pathInfo;
        private string _pathTranslated;
        private string _queryString;
        /// <summary>
        /// Set once an "Accept-Ranges: bytes" header is sent; from then on Expires and
        /// Last-Modified headers passed to SendKnownResponseHeader are dropped.
        /// </summary>
        private bool _specialCaseStaticFileHeaders;

        public WebRequest(WebHost host, WebConnection connection, string requestId)
        {
            this._connectionPermission = new PermissionSet(PermissionState.Unrestricted);
            this._host = host;
            this._connection = connection;
            this._knownRequestHeaders = new Dictionary<int, string>(64);

            // the request data available on background threads could be different
            // from what's on the request context so preserve it
            this._rawUrl = this._connection.ListenerContext.RawUrl;

            // preserve request headers so several calls to copy into a NameValueCollection
            // can be avoided
            this._requestHeaders = this._connection.ListenerContext.RequestHeaders;
            // Process looks up its performance logger under this header. If the client already
            // sent a RequestId header, Add appends the value, and the indexer then returns both
            // values joined by a comma.
            this._requestHeaders.Add("RequestId", requestId);
        }

        [AspNetHostingPermission(SecurityAction.Assert, Level = AspNetHostingPermissionLevel.Medium)]
        public void Process()
        {
            // The cache entry is used only when it is a WebPerformanceLogger; if it is missing or
            // of another type, the marks are skipped.
            var performanceLogger = HttpRuntime.Cache[_requestHeaders["RequestId"]] as WebPerformanceLogger;
            if (performanceLogger != null)
            {
                performanceLogger.StartMark("WebRequest", "WebRequest");
            }

            // Must come before HttpRuntime runs, because GetFilePath, GetPathInfo, GetUriPath and
            // GetFilePathTranslated return only the fields that this call sets.
            this.ParseRequestLine();

            // HttpContext.Current is set on the calling thread, so code that runs later on this
            // thread sees this request.
            HttpContext.Current = new HttpContext(this);
            HttpRuntime.ProcessRequest(this);

            if (performanceLogger != null)
            {
                performanceLogger.EndMark("WebRequest");
            }
        }

        /// <summary>
        /// Asserts the stored permission set inside the delegate so that the Close call is covered
        /// by it.
        /// </summary>
        public override void CloseConnection()
        {
            this.ExpectRemotingException(delegate
            {
                this._connectionPermission.Assert();
                this._connection.Close();
            });
        }

        /// <summary>
        /// Left empty: the response is ended by FlushResponse when finalFlush is true, which closes
        /// the output stream.
        /// </summary>
        public override void EndOfRequest()
        {
        }

        /// <summary>
        /// Each call flushes the output stream. A final flush also closes it, so a later write
        /// fails inside ExpectRemotingException and is logged.
        /// </summary>
        public override void FlushResponse(bool finalFlush)
        {
            this.ExpectRemotingException(delegate
            {
                this._connection.ListenerContext.OutputStream.Flush();
                if (finalFlush)
                {
                    this._connection.ListenerContext.OutputStream.Close();
                }
            });
        }

        public override string GetAppPath()
        {
            return this.ExpectRemotingException(() => this._host.VirtualPath);
        }

        public override string GetAppPathTranslated()
        {
            return this.ExpectRemotingException(() => this._host.PhysicalPath);
        }

        public override string GetFilePath()
        {
            return this._filePath;
        }

        public override string GetFilePathTranslated()
        {
            return this._pathTranslated;
        }

        public override string GetHttpVerbName()
        {
            return this.ExpectRemotingException(() => this._connection.ListenerContext.HttpMethod);
        }

        public override string GetHttpVersion()
        {
            // Version.ToString(2) gives the major and minor parts only, for example "1.1".
            return this.ExpectRemotingException(() => this._connection.ListenerContext.ProtocolVersion.ToString(2));
        }

        /// <summary>
        /// Header names come from the base class's index table. The value is cached even when it is
        /// null, so a missing header is looked up only once per request.
        /// </summary>
        public override string GetKnownRequestHeader(int index)
        {
            return this.ExpectRemotingException(delegate
            {
                string header;

                lock (this._knownRequestHeaders)
                {
                    if (!this._knownRequestHeaders.TryGetValue(index, out header))
                    {
                        string name = GetKnownRequestHeaderName(index);
                        header = this._requestHeaders[name];
                        this._knownRequestHeaders.Add(index, header);
                    }
                }

                return header;
            });
        }

        public override string GetLocalAddress()
        {
            return this.ExpectRemotingException(delegate
            {
                this._connectionPermission.Assert();
                return this._connection.LocalIP;
            });
        }

        public override int GetLocalPort()
        {
            return this.ExpectRemotingException(() => this._connection.ListenerContext.LocalEndPoint.Port);
        }

        public override bool IsSecure()
        {
            return this.ExpectRemotingException(() => this._connection.ListenerContext.IsSecureConnection);
        }

        public override string GetPathInfo()
        {
            return this._pathInfo;
        }

        /// <summary>
        /// The result is cached only when it is non-empty, so a request without a query reads
        /// RequestUri.Query again on every call. Example: "?a=1&amp;b=2" becomes "a=1&amp;b=2".
        /// </summary>
        public override string GetQueryString()
        {
            return this.ExpectRemotingException(delegate
            {
                if (string.IsNullOrEmpty(this._queryString))
                {
                    this._queryString = this._connection.ListenerContext.RequestUri.Query;
                    if (this._queryString.StartsWith("?", StringComparison.OrdinalIgnoreCase))
                    {
                        this._queryString = this._queryString.Substring(1);
                    }
                }

                return this._queryString;
            });
        }

        public override byte[] GetQueryStringRawBytes()
        {
            // The bytes are the UTF-8 encoding of the query string from GetQueryString, not the
            // bytes as they came over the wire.
            return this.ExpectRemotingException(() => Encoding.UTF8.GetBytes(this.GetQueryString()));
        }

        public override string GetRawUrl()
        {
            return this.ExpectRemotingException(() => this._rawUrl);
        }

        public override string GetRemoteAddress()
        {
            return this.ExpectRemotingException(
                delegate
                {
                    this._connectionPermission.Assert();
                    return this._connection.RemoteIP;
                });
        }

        public override int GetRemotePort()
        {
            // Returns 0 when the listener context has no remote endpoint.
            return this.ExpectRemotingException(() => this._connection.ListenerContext.RemoteEndPoint != null ? this._connection.ListenerContext.RemoteEndPoint.Port : 0);
        }

        public override string GetServerName()
        {
            string localAddress = this.GetLocalAddress();
            if (localAddress.Equals("127.0.0.1"))
            {
                return "localhost";
            }

            return localAddress;
        }

        public override string GetServerVariable(string name)
        {
            // Only three server variables are answered. HTTP_USER_AGENT is read from the header
            // collection under the key "UserAgent", and every other name gives null.
            return this.ExpectRemotingException(delegate
            {
                switch (name)
                {
                    case "HTTP_USER_AGENT":
                        return this._requestHeaders["UserAgent"];

                    case "HTTPS":
                        return this._connection.ListenerContext.IsSecureConnection ? "on" : "off";

                    case "LOGON_USER":
                        return this._connection.ListenerContext.UserName;
                }

                return null;
            });
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return this.ExpectRemotingException(() => this._requestHeaders[name]);
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            // Collects the headers whose names have no known-header index, as [name, value] pairs.
            // The positional indexer joins repeated values of one name with commas.
            return this.ExpectRemotingException(delegate
            {
                var headers = new List<string[]>();
                for (int i = 0; i < this._requestHeaders.Count; i++)
                {
                    if (GetKnownRequestHeaderIndex(this._requestHeaders.AllKeys[i]) == -1)
                    {
                        headers.Add(new[] { this._requestHeaders.AllKeys[i], this._requestHeaders[i] });
                    }
                }

                return headers.ToArray();
            });
        }

        public override string GetUriPath()
        {
            return this._path;
        }

        public override IntPtr GetUserToken()
        {
            return this.ExpectRemotingException(() => this._host.GetProcessToken());
        }

        public override bool IsClientConnected()
        {
            return this.ExpectRemotingException(
                delegate
                {
                    this._connectionPermission.Assert();
                    return this._connection.Connected;
                });
        }

        /// <summary>
        /// Maps a virtual path to a physical one by cases: an empty path or "/" maps to the host's
        /// physical path when the app sits at "/", and to the system directory otherwise. The app
        /// path itself and paths inside the app map under the physical path (client script paths
        /// under their own root). Any other path has its leading "/" removed and is appended to the
        /// physical path.
        /// </summary>
        public override string MapPath(string virtualPath)
        {
            return this.ExpectRemotingException(
                delegate
                {
                    string path;
                    if (string.IsNullOrEmpty(virtualPath) || virtualPath.Equals("/"))
                    {
                        if (this._host.VirtualPath == "/")
                        {
                            path = this._host.PhysicalPath;
                        }
                        else
                        {
                            path = Environment.SystemDirectory;
                        }
                    }
                    else if (this._host.IsVirtualPathAppPath(virtualPath))
                    {
                        path = this._host.PhysicalPath;
                    }
                    else
                    {
                        bool isClientScriptPath;
                        if (this._host.IsVirtualPathInApp(virtualPath, out isClientScriptPath))
                        {
                            if (isClientScriptPath)
                            {
                                path = this._host.PhysicalClientScriptPath + virtualPath.Substring(this._host.NormalizedClientScriptPath.Length);
                            }
                            else
                            {
                                path = this._host.PhysicalPath + virtualPath.Substring(this._host.NormalizedVirtualPath.Length);
                            }
                        }
                        else if (virtualPath.StartsWith("/", StringComparison.Ordinal))
                        {
                            path = this._host.PhysicalPath + virtualPath.Substring(1);
                        }
                        else
                        {
                            path = this._host.PhysicalPath + virtualPath;
                        }
                    }

                    // Forward slashes become backslashes, and one trailing backslash is trimmed
                    // unless it ends a drive root. For example, "C:\site\" becomes "C:\site",
                    // while "C:\" is kept.
                    path = path.Replace('/', '\\');
                    if (path.EndsWith("\\", StringComparison.Ordinal) && !path.EndsWith(":\\", StringComparison.Ordinal))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }

                    return path;
                });
        }

        /// <summary>
        /// Makes a single Read of at most size bytes into a temporary array and copies the bytes to
        /// the start of buffer. It can return fewer bytes than asked for, and returns 0 at end of
        /// stream or when the read fails.
        /// </summary>
        public override int ReadEntityBody(byte[] buffer, int size)
        {
            return this.ExpectRemotingException(
                delegate
                {
                    int totalBytesRead = 0;

                    this._connectionPermission.Assert();
                    var bytes = new byte[size];
                    int bytesRead = this._connection.ListenerContext.InputStream.Read(bytes, 0, size);

                    if (bytesRead > 0)
                    {
                        totalBytesRead = bytesRead;
                        Buffer.BlockCopy(bytes, 0, buffer, 0, totalBytesRead);
                    }

                    return totalBytesRead;
                });
        }

        public override void SendCalculatedContentLength(int contentLength)
        {
            this.ExpectRemotingException(() => this._connection.ListenerContext.ContentLength64 = contentLength);
        }

        /// <summary>
        /// Connection, Date and Server headers are never forwarded. The result depends on call
        /// order: Expires or Last-Modified sent before "Accept-Ranges: bytes" still goes out, but
        /// after it they are dropped. Accept-Ranges itself is forwarded only when its value is not
        /// "bytes".
        /// </summary>
        public override void SendKnownResponseHeader(int index, string value)
        {
            this.ExpectRemotingException(delegate
            {
                switch (index)
                {
                    case HeaderConnection:
                    case HeaderDate:
                    case HeaderServer:
                        return;

                    case HeaderExpires:
                    case HeaderLastModified:
                        if (this._specialCaseStaticFileHeaders)
                        {
                            return;
                        }

                        break;

                    case HeaderAcceptRanges:
                        if (value == "bytes")
                        {
                            this._specialCaseStaticFileHeaders = true;
                            return;
                        }

                        break;
                }

                string headerName = GetKnownResponseHeaderName(index);
                // Content-Type is set through the context's ContentType property; every other
                // header goes through SetResponseHeader.
                if (headerName == "Content-Type")
                {
                    this._connection.ListenerContext.ContentType = value;
                }
                else
                {
                    this._connection.ListenerContext.SetResponseHeader(headerName, value);
                }
            });
        }

        /// <summary>
        /// This overload is not wrapped in ExpectRemotingException itself; its writes are wrapped
        /// through SendResponseFromMemory.
        /// </summary>
        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            if (length == 0)
            {
                return;
            }

            FileStream fileStream = null;
            try
            {
                // ownsHandle is false, so disposing the SafeFileHandle or closing the FileStream
                // leaves the caller's OS handle open.
                using (var fileHandle = new SafeFileHandle(handle, false))
                {
                    fileStream = new FileStream(fileHandle, FileAccess.Read);

                    // We have to use a file stream because we need to support partial file sends
                    this.SendResponseFromFileStream(fileStream, offset, length);
                }
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            this.ExpectRemotingException(delegate
            {
                if (length == 0)
                {
                    return;
                }

                FileStream file = null;
                try
                {
                    bool sendFile = true;
                    var fileInfo = new FileInfo(filename);

                    // Check the file modified date to see if the client can use a cached version.
                    string modifiedSinceValue = this._requestHeaders["If-Modified-Since"];
                    if (!string.IsNullOrEmpty(modifiedSinceValue))
                    {
                        // The header must be in RFC 1123 ("R") format. A malformed value makes
                        // ParseExact throw, and ExpectRemotingException logs it, so nothing is
                        // sent.
                        var modifiedDate = DateTime.ParseExact(modifiedSinceValue, "R", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AdjustToUniversal);
                        if (DatesMatch(modifiedDate, fileInfo.LastWriteTimeUtc))
                        {
                            // A 304 carries a zero content length and a Date header, and the file
                            // is not opened.
                            this.SendStatus(304, "Not Modified");
                            this._connection.ListenerContext.ContentLength64 = 0;
                            this._connection.ListenerContext.SetResponseHeader("Date", DateTime.Now.ToString("R", DateTimeFormatInfo.InvariantInfo));
                            sendFile = false;
                        }
                    }

                    if (sendFile)
                    {
                        // Last-Modified is set straight on the context, so it is not dropped by
                        // the Accept-Ranges rule in SendKnownResponseHeader.
                        this._connection.ListenerContext.SetResponseHeader("Last-Modified", fileInfo.LastWriteTimeUtc.ToString("R", DateTimeFormatInfo.InvariantInfo));

                        // We have to use a file stream because we need to support partial file sends
                        file = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
                        this.SendResponseFromFileStream(file, offset, length);
                    }
                }
                finally
                {
                    if (file != null)
                    {
                        file.Close();
                    }
                }
            });
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            this.ExpectRemotingException(delegate
            {
                if (length > 0)
                {
                    string url = this._connection.ListenerContext.RawUrl;
                    // The match is against the end of the raw URL, which includes any query
                    // string. "site.css" gets a one-day Expires header, but "site.css?v=2" does
                    // not. For a chunked file send, the header is set again for each chunk.
                    if (url.EndsWith(".js", StringComparison.OrdinalIgnoreCase) || url.EndsWith(".css", StringComparison.OrdinalIgnoreCase)
                        || url.EndsWith(".png", StringComparison.OrdinalIgnoreCase) || url.EndsWith(".gif", StringComparison.OrdinalIgnoreCase) || url.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase))
                    {
                        this._connection.ListenerContext.SetResponseHeader("Expires", DateTime.UtcNow.AddDays(1).ToString("R", DateTimeFormatInfo.InvariantInfo));
                    }

                    this._connection.ListenerContext.OutputStream.Write(data, 0, length);
                }
            });
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            this.ExpectRemotingException(delegate
            {
                this._connection.ListenerContext.ResponseStatusCode = statusCode;
                this._connection.ListenerContext.StatusDescription = statusDescription;
            });
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            this.ExpectRemotingException(() => this._connection.ListenerContext.SetResponseHeader(name, value));
        }

        /// <summary>
        /// Decodes the path only when it contains '%'. It then splits the path at the first '/'
        /// that follows the last '.', provided that a slash comes after that dot.
        /// </summary>
        private void ParseRequestLine()
        {
            this.ExpectRemotingException(delegate
            {
                this._path = this._connection.ListenerContext.RequestUri.AbsolutePath;
                if (this._path.IndexOf('%') >= 0)
                {
                    this._path = HttpUtility.UrlDecode(this._path, Encoding.UTF8);
                }

                int indexOfDot = this._path.LastIndexOf('.');
                int slashAfterDot = this._path.LastIndexOf('/');
                // Example: for "/app/page.aspx/extra/info", the last dot is in ".aspx" and the
                // last slash comes after it, so the file path is "/app/page.aspx" and the path
                // info is "/extra/info". For "/app/page.aspx", the last slash comes before the
                // dot, so the whole path is the file path and the path info is empty.
                if ((indexOfDot >= 0) && (slashAfterDot >= 0) && (indexOfDot < slashAfterDot))
                {
                    int index = this._path.IndexOf('/', indexOfDot);
                    this._filePath = this._path.Substring(0, index);
                    this._pathInfo = this._path.Substring(index);
                }
                else
                {
                    this._filePath = this._path;
                    this._pathInfo = string.Empty;
                }

                // Maps the file path only, without the path info, so GetFilePathTranslated points
                // at the resource the path names.
                this._pathTranslated = this.MapPath(this._filePath);
            });
        }

        /// <summary>
        /// A length of -1 means everything from offset to the end of the file. A zero length, a
        /// negative offset or a range past the end returns without writing anything.
        /// </summary>
        private void SendResponseFromFileStream(FileStream file, long offset, long length)
        {
            long fileSize = file.Length;
            if (length == -1)
            {
                length = fileSize - offset;
            }

            if ((length == 0) || (offset < 0) || (length > (fileSize - offset)))
            {
                return;
            }

            if (offset > 0)
            {
                file.Seek(offset, SeekOrigin.Begin);
            }

            // Example: a 100000-byte file sent with offset 0 and length -1 is written as one
            // 65536-byte chunk, then a flush, then a 34464-byte chunk. A file of 65536 bytes or
            // less is written in a single write with no flush in between.
            if (length <= 65536)
            {
                var buffer1 = new byte[(int)length];
                int bytesRead = file.Read(buffer1, 0, (int)length);
                this.SendResponseFromMemory(buffer1, bytesRead);
            }
            else
            {
                var buffer1 = new byte[65536];
                var bytesRemaining = (int)length;
                while (bytesRemaining > 0)
                {
                    int count = (bytesRemaining < 65536) ? bytesRemaining : 65536;
                    int bytesRead = file.Read(buffer1, 0, count);
                    this.SendResponseFromMemory(buffer1, bytesRead);
                    bytesRemaining -= bytesRead;
                    if ((bytesRemaining > 0) && (bytesRead > 0))
                    {
                        this.FlushResponse(false);
                    }
                }
            }
        }

        /// <summary>
        /// Compares only the fields from year to second, ignoring fractions of a second and
        /// DateTime.Kind, because the HTTP date carries whole seconds. Example: a file written at
        /// 12:00:00.750 matches a header of 12:00:00.
        /// </summary>
        private static bool DatesMatch(DateTime modifiedDate, DateTime fileLastWriteDate)
        {
            if ((modifiedDate.Year == fileLastWriteDate.Year) && (modifiedDate.Month == fileLastWriteDate.Month) && (modifiedDate.Day == fileLastWriteDate.Day) && (modifiedDate.Hour == fileLastWriteDate.Hour) && (modifiedDate.Minute == fileLastWriteDate.Minute) && (modifiedDate.Second == fileLastWriteDate.Second))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to capture an incomplete listener context
        /// </summary>
        /// <remarks>
        /// Under stress around machine resources or network the listener context can become invalid. This is a phenomenon that we have been unable to 
        /// recreate (everything is just too fast in a lab). Therefore, to minimize exception propogation and as a diagnostic - this code region will 
        /// catch an exception and log it. Remoting exceptions are the shape of the exception that we have seen. 
        /// </remarks>
        private void ExpectRemotingException(Action action)
        {
            // Every exception is caught, logged and swallowed, so the caller goes on as if the
            // operation had succeeded. A different message is logged when the host is shutting
            // down.
            try
            {
                action();
            }
            catch (Exception serverException)
            {
                if (this._host.State == WebHostState.ShuttingDown)
                {
                    _logger.ErrorException(serverException, "The host is shutting down.");
                    return;
                }

                _logger.ErrorException(serverException, "Remoting exception while attempting operation on a listener context.  It's possible the conditions which caused D-3872 are happening again");
            }
        }

        /// <summary>
        /// When the action throws, the caller gets default(T): null for strings, 0 for GetLocalPort
        /// and GetRemotePort, and false for IsSecure and IsClientConnected.
        /// </summary>
        private T ExpectRemotingException<T>(Func<T> action)
        {
            T result = default(T);
            ExpectRemotingException(() => result = action());

            return result;
        }

    }
}
