/*
 * Declares an operation run through Process and released through Dispose.
 */
using System;

namespace WCFClientBase
{
    public interface IAsyncOperation : IDisposable
    {
        void Process();
    }
}
