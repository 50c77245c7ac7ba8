/*
 * Exception that signals LVM information cannot be obtained, for example when the configuration
 * file is missing or metadata backup is unusable. It derives from ReplayException and offers the
 * usual constructors, including the protected one for serialization.
 */
namespace Replay.Agent.Implementation.LVM
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;

    /// <summary>
    /// Is thrown then LVM is not installed there a no LVM configuration file.
    /// </summary>
    [Serializable]
    public class LvmNotInstalledException : ReplayException
    {
        #region Constructors
        public LvmNotInstalledException(string message) : base(message)
        {
        }

        public LvmNotInstalledException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        public LvmNotInstalledException()
        {
        }

        protected LvmNotInstalledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
