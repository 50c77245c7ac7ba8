/*
 * Holds a change flag, a returned value of type T and a new ETag string, all set once by the
 * constructor behind private setters.
 */
namespace WCFClientBase
{
    public class CachedResponse<T>
    {
        public CachedResponse(bool resourceChanged, T contract, string newETag)
        {
            ResourceChanged = resourceChanged;
            ReturnValue = contract;
            NewETag = newETag;
        }

        public bool ResourceChanged { get; private set; }
        public T ReturnValue { get; private set; }
        public string NewETag { get; private set; }
    }
}
