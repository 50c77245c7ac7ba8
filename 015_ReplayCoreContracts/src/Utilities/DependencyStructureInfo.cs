namespace Replay.Core.Contracts.Utilities
{
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Represents type of properties with <see cref="ExternalDependencyAttribute"/> 
    /// and the related initialization method information.
    /// </summary>
    public class DependencyStructureInfo
    {
        /// <summary>
        /// Gets or sets the dependent properties.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        public IEnumerable<PropertyInfo> DependencyProperties { get; set; }

        /// <summary>
        /// Gets or sets the initialization method.
        /// </summary>
        /// <value>
        /// The initialization method.
        /// </value>
        public MethodInfo InitializationMethod { get; set; }
    }
}
