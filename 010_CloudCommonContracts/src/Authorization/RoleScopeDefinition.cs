using System.Runtime.Serialization;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.Authorization
{
    /// <summary>
    /// Contains predefined role scope types.
    /// </summary>
    [DataContract(Namespace = Constants.Namespace)]
    public enum RoleScopeDefinition
    {
        /// <summary>
        /// Undefined scope.
        /// </summary>
        [EnumMember]
        Undefined = 0,

        /// <summary>
        /// Role applies to global group - administrative permissions.
        /// </summary>
        [EnumMember]
        Portal,

        /// <summary>
        /// Role applies to normal group - access permissions.
        /// </summary>
        [EnumMember]
        Group,
    }
}
