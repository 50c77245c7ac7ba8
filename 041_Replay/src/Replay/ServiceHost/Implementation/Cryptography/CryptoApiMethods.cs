namespace Replay.ServiceHost.Implementation.Cryptography
{
    /// <summary>
    /// Certificate methods of this platform; the certificate service works through the managed
    /// certificate stores, so there is nothing native to call.
    /// </summary>
    public class CryptoApiMethods : ICryptoApiMethods
    {
    }
}
