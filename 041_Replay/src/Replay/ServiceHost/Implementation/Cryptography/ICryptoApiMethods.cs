namespace Replay.ServiceHost.Implementation.Cryptography
{
    /// <summary>
    /// Native certificate methods handed to the certificate service.
    /// </summary>
    public interface ICryptoApiMethods
    {
    }
}
