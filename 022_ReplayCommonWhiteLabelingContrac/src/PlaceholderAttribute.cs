using System;

namespace Replay.Common.WhiteLabeling.Contracts
{
    /// <summary>
    /// This attribute defines how a property should be named in scripts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PlaceholderAttribute : Attribute
    {
        /// <summary>
        /// Gets/sets the name of this property when used for string replacement in scripts.
        /// This MUST begin and end with '&lt;' and '>' respectively.
        /// e.g. &lt;MyProperty>
        /// </summary>
        public string Name { get; set; }
    }
}
