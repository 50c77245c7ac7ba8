using System;

namespace Replay.ServiceHost.Contracts.Hosting
{
    /// <summary>
    /// Marks an operation parameter that receives the request body as a stream.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public sealed class RequestStreamAttribute : Attribute
    {
    }
}
