// Stand-in for the MonoListener HTTP listener library (not served by any registry): hands on to System.Net.HttpListenerContext.
using System.Security.Principal;

namespace MonoListener
{
    public sealed class HttpListenerContext
    {
        private readonly System.Net.HttpListenerContext _context;

        public HttpListenerContext(System.Net.HttpListenerContext context)
        {
            _context = context;
            Request = new HttpListenerRequest(context.Request);
            Response = new HttpListenerResponse(context.Response);
        }

        public HttpListenerRequest Request { get; }

        public HttpListenerResponse Response { get; }

        public IPrincipal User => _context.User;
    }
}
