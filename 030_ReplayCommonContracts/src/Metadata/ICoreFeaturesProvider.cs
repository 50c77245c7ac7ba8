/*
 * Read-only view of core properties: O3E status, server model names, appliance status, virtual
 * environment status and appliance model. The SuppressMessage attribute waives the StyleCop rule
 * SA1652 for this interface.
 */
using System.Diagnostics.CodeAnalysis;
using Replay.Common.Contracts.Appliance;

namespace Replay.Common.Contracts.Metadata
{
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1652", Justification = "This interface stands as a sort of 'container' for real-time property values. Therefore, there's no point of documenting its members.")]
    public interface ICoreFeaturesProvider
    {
        bool IsO3EEnabled { get; }

        string ServerModelName { get; }

        string BaseServerModelName { get; }

        bool IsAppliance { get; }

        bool IsVirtualEnvironment { get; }

        ApplianceModelType ApplianceModel { get; }
    }
}
