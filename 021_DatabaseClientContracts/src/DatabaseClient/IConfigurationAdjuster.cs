/*
 * Takes a client configuration and returns an adjusted one, with Namespace set on the adjuster.
 */
namespace DatabaseClient.Contracts.DatabaseClient
{
    public interface IConfigurationAdjuster
    {
        string Namespace { get; set; }

        IClientConfiguration AdjustConfiguration(IClientConfiguration sourceConfiguration);
    }
}
