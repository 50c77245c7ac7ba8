namespace Replay.Agent.Contracts.Pairing
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;
    using Replay.Localization.Base.Contracts;

    /// <summary>
    /// Defines an exception that is thrown if pairing can't be found on the agent machine.
    /// </summary>
    [Serializable]
    public class AgentPairingMissingException : ReplayException
    {
        /// <inheritdoc />
        public AgentPairingMissingException()
            : base(SafeFormatter.Format(AgentPairingLocalization.Culture, AgentPairingLocalization.UnableToLoadPairingSettings, Environment.MachineName))
        {

        }

        /// <inheritdoc />
        protected AgentPairingMissingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
