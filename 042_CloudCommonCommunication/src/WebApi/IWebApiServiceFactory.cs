namespace Cloud.Common.Communication.WebApi
{
    using System;

    /// <summary>
    /// Factory for creating proxies to web api services defined by <see cref="T"/> type
    /// </summary>
    /// <typeparam name="T">Type of the web api service</typeparam>
    public interface IWebApiServiceFactory<out T> : IDisposable where T : IWebApiCloudService
    {
        /// <summary>
        /// Using default client network identity creates proxy to web api service located at <paramref name="baseAddress"/>.
        /// </summary>
        /// <param name="baseAddress">Service base address</param>
        /// <returns>Instance of <see cref="T"/> class</returns>
        T CreateClient(Uri baseAddress);
    }
}
