namespace Replay.Agent.Contracts.Transfer
{
    /// <summary>
    /// Represents the operation to complete when a transfer data stream is received at the agent.
    /// </summary>
    public enum TransferDataOperation
    {
        // The default value 
        Unknown = 0,

        // Log in to get a token
        Authenticate = 1, 
        // Read the data from the previously-logged in connection
        ReadData = 2
    }
}
