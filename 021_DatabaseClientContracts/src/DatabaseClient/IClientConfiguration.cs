/*
 * Where a client's database lives: its folder path and its name.
 */
namespace DatabaseClient.Contracts.DatabaseClient
{
    public interface IClientConfiguration
    {
        string DatabasePath { get; set; }
        string DatabaseName { get; set; }
    }
}
