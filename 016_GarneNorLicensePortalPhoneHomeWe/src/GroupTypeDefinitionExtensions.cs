namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Provides helper methods to modify group behavior for particular <see cref="GroupTypeDefinition"></see>.
    /// </summary>
    public static class GroupTypeDefinitionExtensions
    {
        /// <summary>
        /// Indicates whether the specified <see cref="GroupTypeDefinition"></see>is appliance or not.
        /// </summary>
        /// <param name="groupType">The group type to determine whether the group is appliance or not.</param>
        /// <returns>true if the specified <see cref="GroupTypeDefinition"></see> is an appliance; otherwise, false.</returns>
        public static bool IsAppliance(this GroupTypeDefinition groupType)
        {
            // Appliance is the only group type that counts as an appliance here.
            return groupType == GroupTypeDefinition.Appliance;
        }

        /// <summary>
        /// Indicates whether to create a default core license or not.
        /// </summary>
        /// <param name="groupType">The group type..</param>
        /// <returns>true if specified group type should have a core license; otherwise, false.</returns>
        public static bool HasCoreLicense(this GroupTypeDefinition groupType)
        {
            // Only appliance groups get a default core license; every other group type returns
            // false, including the group-license types below.
            return groupType == GroupTypeDefinition.Appliance;
        }

        /// <summary>
        /// Indicates whether to create a default group license or not.
        /// </summary>
        /// <param name="groupType">The group type.</param>
        /// <returns>true if specified group type should have a group license; otherwise, false.</returns>
        public static bool HasGroupLicense(this GroupTypeDefinition groupType)
        {
            // A group type missing from this list gets no default group license, so a new group
            // type must be added here explicitly. Appliance is absent, so no type gets both a core
            // and a group license.
            return groupType == GroupTypeDefinition.GarneNor
                   || groupType == GroupTypeDefinition.SoftwareMSP
                   || groupType == GroupTypeDefinition.Essentials
                   || groupType == GroupTypeDefinition.SoftwareCapacity
                   || groupType == GroupTypeDefinition.VMOnly
                   || groupType == GroupTypeDefinition.VMOnlyMSP
                   || groupType == GroupTypeDefinition.FrontEndMSPCapacity;
        }
    }
}
