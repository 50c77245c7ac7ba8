/*
 * Holds the settings a TransferDataServer and its connections read: port, timeouts, digest
 * credentials, volumes, channel options, cancellation token and encryption key.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Collections.ObjectModel;
using System.Threading;

using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;

namespace Replay.Agent.Implementation.Transfer
{
    public class TransferDataServerParameters
    {
        public string AgentHostName { get; set; }
        public CancellationToken Token { get; set; }
        /// <summary>
        /// First port probed; each following port is tried in turn while the current one is taken.
        /// </summary>
        public uint SuggestedPort { get; set; }
        /// <summary>
        /// Used both as every client socket's receive timeout and as the wait limit in Stop.
        /// </summary>
        public TimeSpan ReadTimeout { get; set; }
        public TimeSpan WriteTimeout { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public IPAddress CoreAddress { get; set; }
        public Dictionary<VolumeName, IVolume> Volumes { get; set; }
        public bool EnableVerification { get; set; }
        public bool DisableTransmitFileFeature { get; set; }
        public Collection<byte> TransferEncryptionKey { get; set; }
    }
}
