/*
 * Declares the Refit contract behind the metadata client; Refit supplies the implementation, which
 * sends GET requests relative to the base URI.
 */
using Refit;
using Evvano.IotPlatform.InstanceMetadata.Protocols;
using System;
using System.Threading.Tasks;

namespace Evvano.IotPlatform.InstanceMetadata.Sdk.Internals
{
    /// <summary>
    /// Disposing releases the HTTP resources held by the generated implementation.
    /// </summary>
    internal interface IHttpServiceClient : global::System.IDisposable
    {
        [global::Refit.GetAttribute("/metadata")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.InstanceMetadata.Protocols.Metadata>> GetInstanceMetadataAsync(global::System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// This is a sub-route of /metadata, and Refit passes the cancellation token on to the HTTP
        /// request.
        /// </summary>
        [global::Refit.GetAttribute("/metadata/public")]
        global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.InstanceMetadata.Protocols.Metadata>> GetInstanceMetadataPublicAsync(global::System.Threading.CancellationToken cancellationToken);
    }
}
