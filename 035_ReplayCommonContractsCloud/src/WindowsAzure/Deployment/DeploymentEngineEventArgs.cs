using System;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    /// <summary>
    /// Provide the data for deployment engine operation events.
    /// </summary>
    public class DeploymentEngineEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentEngineEventArgs"/> class.
        /// </summary>
        /// <param name="phase">
        /// Progress phase.
        /// </param>
        public DeploymentEngineEventArgs(string phase)
        {
            // The phase is free text and is set once, since the setter is private.
            Phase = phase;
        }

        /// <summary>
        /// Gets the phase.
        /// </summary>
        public string Phase { get; private set; }
    }
}
