using System;

namespace Replay.ServiceHost.Contracts.Hosting
{
    /// <summary>
    /// Marks an operation parameter that receives the stream written to the response body.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public sealed class ResponseStreamAttribute : Attribute
    {
    }
}
