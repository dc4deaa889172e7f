using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Zenbedex.DataPlatform.Sdk.Core
{
    /// <summary>
    /// Provides bearer tokens for authenticated requests.
    /// </summary>
    public interface ITokenProvider
    {
        /// <summary>
        /// Gets a bearer access token. Returns null if an anonymous request should be made.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">A cancellation toke.</param>
        ValueTask<string> GetAccessTokenAsync(HttpRequestMessage request, CancellationToken cancellationToken = default);
    }
}
