namespace Cloud.Common.Communication.Wcf.ServiceFabric
{
    using System;
    using Contracts.Common;

    /// <summary>
    /// Service partition client for windows communication foundation with rest service binding.
    /// </summary>
    /// <typeparam name="T">Type of wcf client</typeparam>
    public interface IWcfRestServicePartitionClient<T> where T : class, ICloudService
    {
        /// <summary>
        /// Invokes the function specified in <paramref name="func" /> with retries.
        /// </summary>
        /// <param name="func">The function.</param>
        void InvokeWithRetry(Action<T> func);

        /// <summary>
        /// Invokes the function specified in <paramref name="func" /> with retries.
        /// </summary>
        /// <typeparam name="TResult">The type of the return value from this function.</typeparam>
        /// <param name="func">The function.</param>
        /// <returns>The return value from function.</returns>
        TResult InvokeWithRetry<TResult>(Func<T, TResult> func);
    }
}
