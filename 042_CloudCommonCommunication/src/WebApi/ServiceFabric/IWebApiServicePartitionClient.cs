namespace Cloud.Common.Communication.WebApi.ServiceFabric
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Service partition client for web api communication.
    /// </summary>
    /// <typeparam name="T">Type of web client</typeparam>
    public interface IWebApiServicePartitionClient<T> where T : class, IWebApiCloudService
    {
        /// <summary>
        /// Invokes the function specified in <paramref name="func"/> with retries.
        /// </summary>
        /// <param name="func">The function.</param>
        Task InvokeWithRetryAsync(Func<T, Task> func);

        /// <summary>
        /// Invokes the function specified in <paramref name="func" /> with retries.
        /// </summary>
        /// <typeparam name="TResult">The type of the return value from this function.</typeparam>
        /// <param name="func">The function.</param>
        /// <returns>The return value from function.</returns>
        Task<TResult> InvokeWithRetryAsync<TResult>(Func<T, Task<TResult>> func);
    }
}
