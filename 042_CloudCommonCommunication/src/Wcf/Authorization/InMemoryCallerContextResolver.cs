/*
 * Always returns a fresh non-user context without reading any request.
 */
namespace Cloud.Common.Communication.Wcf.Authorization
{
    public class InMemoryCallerContextResolver : ICallerContextResolver
    {
        public CallerContext GetCallerContext()
        {
            return new CallerContext { IsUserContext = false };
        }
    }
}
