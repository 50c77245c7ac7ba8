namespace Replay.Common.Contracts.PowerShellExecution
{
    using System;

    /// <summary>
    /// Maps a property to a PowerShell property name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PowerShellPropertyAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the name of the PowerShell property.
        /// </summary>
        public string PowerShellPropertyName { get; set; }
    }
}
