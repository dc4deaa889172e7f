#nullable disable
#nullable enable
namespace Evvano.IotPlatform.WorkspaceManagement.Sdk
{
    /// <summary>
    ///  Workspace management client.
    /// </summary>
    public partial class WorkspaceManagementClientInternal
    {
        /// <summary>
        /// Logger factory used to create loggers for service requests.
        /// </summary>
        internal global::Microsoft.Extensions.Logging.ILoggerFactory LoggerFactory { get; }
        
        /// <summary>
        /// Logger used to scope service requests.
        /// </summary>
        private readonly global::Microsoft.Extensions.Logging.ILogger<WorkspaceManagementClientInternal> _logger;


        /// <summary>
        /// Initializes a new instance of the WorkspaceManagementClientInternal class.
        /// </summary>
        /// <param name="baseUri">Base URI. Example: https://iot-api.example.com </param>
        /// <param name="tokenProvider">Used to provide authentication token.</param>
        /// <param name="options">Options to configure the HTTP pipeline.</param>
        public WorkspaceManagementClientInternal(global::System.Uri baseUri, global::Evvano.ServiceSdk.Auth.ITokenProvider tokenProvider, global::Evvano.ServiceSdk.PlatformClientOptions? options = default)
        {
            // The factory returns both the Refit service and the logger factory it built, so this
            // client logs through the same factory as the HTTP pipeline. No logger factory of its
            // own is passed here.
            var (service, loggerFactory) = global::Evvano.ServiceSdk.ServiceClients.ServiceClientFactory.CreateServiceClient<Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient>(baseUri, tokenProvider, options, null);
            this.Service = service;
            this.LoggerFactory = loggerFactory;
            // The logger must come from that same factory so that request scopes share its
            // configuration.
            this._logger = global::Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<WorkspaceManagementClientInternal>(loggerFactory);
        
        }

        /// <summary>
        ///  Initializes a new instance of the WorkspaceManagementClientInternal class for mocking purposes.
        /// </summary>
        protected WorkspaceManagementClientInternal()
        { 
            // Left null on purpose: a mock derived from this constructor has to override every
            // virtual call, because any base method that reaches Service would throw.
            this.Service = null!;
            // The null factory makes logging a no-op, so a mock never needs a configured logging
            // pipeline.
            this.LoggerFactory = global::Microsoft.Extensions.Logging.Abstractions.NullLoggerFactory.Instance;
            this._logger = global::Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<WorkspaceManagementClientInternal>(this.LoggerFactory);
        }

        /// <summary>
        /// Underlying HTTP service client.
        /// </summary>
        internal Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient Service { get;  }
    }
}
