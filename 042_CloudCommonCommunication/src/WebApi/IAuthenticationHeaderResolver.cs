namespace Cloud.Common.Communication.WebApi
{
    using System;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;

    /// <summary>
    /// Authentication header resolver for communication between web api services.
    /// </summary>
    /// <remarks>
    /// If you want to call methods with <see cref="Microsoft.AspNetCore.Authorization.AuthorizeAttribute" />
    /// you have to specify <see cref="AuthenticationHeaderValue" />.
    /// </remarks>
    public interface IAuthenticationHeaderResolver : IDisposable
    {
        /// <summary>
        /// Resolves authentication header.
        /// </summary>
        /// <returns>Resolved <see cref="AuthenticationHeaderValue" />.</returns>
        Task<AuthenticationHeaderValue> ResolveAuthenticationHeaderAsync();

        /// <summary>
        /// Refreshes authentication header outside of <see cref="ResolveAuthenticationHeaderAsync"/> method
        /// </summary>
        /// <remarks>
        /// E.g. if caching is used in concrete class. <see cref="AccessTokenAuthenticationHeaderResolver"/>
        /// </remarks>
        Task RefreshCacheAsync();
    }
}
