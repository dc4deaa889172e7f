namespace Zenbedex.DataPlatform.Sdk.DeviceProvisioning
{
    using System;
    using System.CodeDom.Compiler;
    using System.Net.Http;
    using global::Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations.Commands;
    using global::Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Commands;
    using global::Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens.Commands;
    using global::Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens;
    using global::Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens;
    using global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Internals;
    using global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations;
    using global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens;
    using global::Microsoft.Extensions.Logging;
    using global::Microsoft.Extensions.Logging.Abstractions;
    using global::Refit;

    /// <summary>
    /// One instance can serve any number of workspaces through GetWorkspaceClient.
    /// </summary>
    public class DeviceProvisioningClient
    {
        /// <summary>
        /// Creates a new client.
        /// </summary>
        /// <param name="baseUri">Base URI of the DataPlatform device provisioning service instance.</param>
        /// <param name="tokenProvider">A token provider used to supply bearer token for HTTP requests.</param>
        public DeviceProvisioningClient(Uri baseUri, Zenbedex.DataPlatform.Sdk.Core.ITokenProvider tokenProvider, Zenbedex.DataPlatform.Sdk.Core.PlatformClientOptions options = null)
        {
            (Service, LoggerFactory) = Zenbedex.DataPlatform.Sdk.Core.Internals.ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(baseUri, tokenProvider, options);
        }

        /// <summary>
        /// Leaves Service null so a derived class can replace the members without an HTTP
        /// connection; anything that reaches Service from this constructor gets null.
        /// </summary>
        protected DeviceProvisioningClient()
        {
            Service = null;
            // Loggers come from the no-op factory here, so log calls made through this client
            // write nothing.
            LoggerFactory = NullLoggerFactory.Instance;
        }

        /// <summary>
        /// Gets the service client.
        /// </summary>
        internal IHttpServiceClient Service { get; }

        /// <summary>
        /// Comes from the same factory call as Service, so both are set together by the public
        /// constructor.
        /// </summary>
        internal ILoggerFactory LoggerFactory { get; }

        /// <summary>
        /// Gets the client that is scoped to the provided workspace.
        /// </summary>
        /// <param name="workspaceId">ID of the workspace within which all operations performed by the resulting client will be executed.</param>
        /// <returns>The client.</returns>
        public DeviceProvisioningClientForWorkspace GetWorkspaceClient(Guid workspaceId)
        {
            // A new scoped client is built on every call; it shares this client's Service and
            // LoggerFactory rather than opening its own connection.
            return new DeviceProvisioningClientForWorkspace(this, workspaceId);
        }
    }
}
