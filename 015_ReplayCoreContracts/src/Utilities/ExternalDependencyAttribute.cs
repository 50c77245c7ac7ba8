namespace Replay.Core.Contracts.Utilities
{
    using System;

    /// <summary>
    /// Indicates whether the property should be initialized by the initialization method. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class ExternalDependencyAttribute : Attribute
    {
    }
}
