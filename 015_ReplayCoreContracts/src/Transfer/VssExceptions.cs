/*
 * Defines a VssException base type and three derived exceptions. Each derived message is built
 * from localized resource text and a host name. Every derived type formats its text in a private
 * static BuildMessage before chaining to the base constructor, so the message is fixed when the
 * exception is created.
 */
namespace Replay.Core.Contracts.Transfer
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;
    using Replay.Core.Contracts.Resources;
    using Replay.Localization.Base.Contracts;

    /// <summary>
    ///     Base exception for all VSS errors.
    /// </summary>
    [Serializable]
    public class VssException : ReplayException
    {
        /// <summary>
        /// The message is passed to the base unchanged. No parameterless constructor exists, so
        /// every VssException carries a message.
        /// </summary>
        public VssException(string message)
            : base(message)
        {
        }

        public VssException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor used to rebuild the exception from stored info and context.
        /// </summary>
        protected VssException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        { }
    }
    /// <summary>
    /// Exception is throwed when VSS service hangs or throws any general error
    /// </summary>
    [Serializable]
    public class VssGeneralErrorException : VssException
    {
        /// <summary>
        /// The message is the localized VSS problem text with hostName filled in. The inner
        /// exception carries the underlying failure.
        /// </summary>
        public VssGeneralErrorException(
          string hostName,
          Exception innerException)
            : base(BuildMessage(hostName), innerException)
        {
        }

        /// <summary>
        /// Adds a caller-supplied possible reason after the host message.
        /// </summary>
        public VssGeneralErrorException(
         string hostName,
         string possibleErrorReason,
         Exception innerException)
            : base(BuildMessage(hostName, possibleErrorReason), innerException)
        {
        }

        protected VssGeneralErrorException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        { }

        private static string BuildMessage(string hostName)
        {
            // Fills hostName into the localized VSS problem template, using the resources'
            // culture.
            return SafeFormatter.Format(
            CoreContractsLocalization.Culture,
            CoreContractsLocalization.VssProblem,
            hostName);
        }

        private static string BuildMessage(
        string hostName,
        string possibleErrorReason)
        {
            // Joins four parts with the pattern "{0} {1} {2}. {3}". For a host message M and a
            // reason R, the result reads "M <caused-by text> R. <inner-exception text>".
            return SafeFormatter.Format(
            CoreContractsLocalization.Culture,
            "{0} {1} {2}. {3}",
            BuildMessage(hostName),
            CoreContractsLocalization.VssFailureIsCausedBy,
            possibleErrorReason,
            CoreContractsLocalization.InnerException);
        }
    }
    /// <summary>
    /// Exception is throwed when VSS hangs while preparing VSS writers
    /// </summary>
    [Serializable]
    public class VssTimeoutGettingVssWritersException : VssException
    {
        /// <summary>
        /// The message is the localized writers-timeout text with hostName filled in.
        /// </summary>
        public VssTimeoutGettingVssWritersException(
          string hostName,
          Exception innerException)
            : base(BuildMessage(hostName), innerException)
        {
        }

        protected VssTimeoutGettingVssWritersException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        { }

        private static string BuildMessage(string hostName)
        {
            // Fills hostName into the localized writers-timeout template.
            return SafeFormatter.Format(
            CoreContractsLocalization.Culture,
            CoreContractsLocalization.VssWritersTimeout,
            hostName);
        }
    }
    /// <summary>
    /// Exception is throwed when VSS hangs while executing snapshot
    /// </summary>
    [Serializable]
    public class VssTimeoutTakingSnapshotException : VssException
    {
        /// <summary>
        /// The message is the localized snapshot-timeout text with hostName filled in.
        /// </summary>
        public VssTimeoutTakingSnapshotException(
          string hostName,
          Exception innerException)
            : base(BuildMessage(hostName), innerException)
        {
        }

        protected VssTimeoutTakingSnapshotException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        { }

        private static string BuildMessage(string hostName)
        {
            // Fills hostName into the localized snapshot-timeout template.
            return SafeFormatter.Format(
            CoreContractsLocalization.Culture,
            CoreContractsLocalization.VssSnapshotTimeout,
            hostName);
        }
    }
}
