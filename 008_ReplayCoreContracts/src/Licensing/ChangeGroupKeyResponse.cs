/*
 * Response to a group key change, reporting whether validation passed and, if not, an error
 * message.
 */
namespace Replay.Core.Contracts.Licensing
{
    using System.Runtime.Serialization;

    [DataContract(Name = "changeGroupKeyResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ChangeGroupKeyResponse
    {
        [DataMember(Name = "isValidationSuccess")]
        public bool IsValidationSuccess { get; set; }

        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
