namespace Replay.Core.Contracts.Utilities
{
    using System;

    /// <summary>
    /// Indicates that the method should be used for initialization of dependent properties. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class InitializationMethodAttribute : Attribute
    {   
    }
}
