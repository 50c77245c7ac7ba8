using System;

namespace GarneNor.LicensePortal.Business.Exceptions
{
    /// <summary>
    /// Thrown when a value breaks a licence rule, such as a constraint value out of its range.
    /// </summary>
    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException(string message)
            : base(message)
        {
        }
    }
}
