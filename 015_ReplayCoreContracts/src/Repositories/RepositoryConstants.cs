/*
 * Holds the metadata name used to associate a directory with an agent.
 */
namespace Replay.Core.Contracts.Repositories
{
    public static class RepositoryConstants
    {
        public const string DirectoryAgentAssociationMetadataName = "agent";
    }
}
