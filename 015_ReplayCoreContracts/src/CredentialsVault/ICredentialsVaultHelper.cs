namespace Replay.Core.Contracts.CredentialsVault
{
    using System;

    /// <summary>
    /// Describes helper methods for credentials
    /// </summary>
    public interface ICredentialsVaultHelper
    {
        /// <summary>
        /// Fills the credentials.
        /// </summary>
        /// <typeparam name="T">
        /// Type of the credential. Generic type should implement IVmwareCredentials, IAmazonCredentials, IAzureCredentials,
        /// IOpenStackCredentials or IWindowsCredentials
        /// </typeparam>
        /// <param name="objectToProcess">The object to process.</param>
        /// <param name="fillPassword">Indicates whether Password should be filled or not</param>
        /// <returns>The same object as incoming with filled credentials</returns>
        /// <exception cref="System.ArgumentException">If argument objectToProcess is null</exception>
        T FillCredentials<T>(T objectToProcess, bool fillPassword = true) where T : class;
    }
}
