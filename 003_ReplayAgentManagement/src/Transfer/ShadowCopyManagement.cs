using System.Collections.ObjectModel;
using System.Linq;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Management.Authentication;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Agent.Management.Transfer
{
    /// <summary>
    /// The agent's shadow copy service: lists the writers that the shadow copy service reports.
    /// </summary>
    public class ShadowCopyManagement : NtlmOrCertificateAuthenticatedService, IShadowCopyManagement, IManagementService
    {
        private readonly IShadowCopyService _shadowCopyService;

        public ShadowCopyManagement(IClientCertificateAuthenticator clientCertificateAuthenticator, IShadowCopyService shadowCopyService)
            : base(clientCertificateAuthenticator)
        {
            _shadowCopyService = shadowCopyService;
        }

        public GetVssWritersResponse GetWriters()
        {
            var writers = _shadowCopyService.GatherWriterMetadata().Select(w => new VssWriter
            {
                InstanceId = w.InstanceId,
                WriterId = w.WriterId,
                WriterName = w.WriterName,
                Usage = w.Usage,
                Source = w.Source,
                InstanceName = w.InstanceName,
                Version = w.Version
            });

            return new GetVssWritersResponse { Writers = new Collection<VssWriter>(writers.ToList()) };
        }
    }
}
