namespace Cloud.Common.Contracts.PhoneHome.RequestData.Core
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The type of repository.
    /// </summary>
    [DataContract]
    public enum RepositoryType
    {
        /// <summary>
        /// The repository type is not defined.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// The repository type is O3E.
        /// </summary>
        [EnumMember]
        [System.ComponentModel.DataAnnotations.Display(Name = "QoreStor")]
        O3E = 1,

        /// <summary>
        /// The repository type is DVM.
        /// </summary>
        [EnumMember]
        DVM = 2
    }
}
