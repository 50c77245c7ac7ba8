/*
 * Carries a StateEnum state and an optional error message as a data contract; the one-argument
 * constructor chains to the two-argument one with a null message.
 */
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    [DataContract]
    public class StatusCode
    {
        /// <summary>
        /// Leaves State at its zero value and ErrorMessage null, which is also what deserialization
        /// starts from.
        /// </summary>
        public StatusCode() { }

        public StatusCode(StateEnum state)
            : this(state, null) { }

        public StatusCode(StateEnum state, string errorMessage)
        {
            State = state;
            ErrorMessage = errorMessage;
        }

        [DataMember]
        public StateEnum State { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
