// Stand-in for the old Microsoft.Http REST client library (not served by any registry): the HTTP methods.
namespace Microsoft.Http
{
    /// <summary>
    /// The HTTP methods that a request can use.
    /// </summary>
    public enum HttpMethod
    {
        GET,
        POST,
        PUT,
        DELETE,
        HEAD,
        OPTIONS,
        TRACE
    }
}
