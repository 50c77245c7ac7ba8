namespace Replay.Core.Contracts.Settings
{
    using System;

    /// <summary>
    /// Places a management service in a group and subgroup of the core's settings, in the given order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false)]
    public sealed class SettingsAttribute : Attribute
    {
        public SettingsAttribute(Groups group, SubGroups subGroup)
        {
            Group = group;
            SubGroup = subGroup;
        }

        public Groups Group { get; private set; }

        public SubGroups SubGroup { get; private set; }

        public int Order { get; set; }
    }
}
