/*
 * Exposes device-management operations that each open a logging scope keyed by the workspace and
 * the target device or configuration, then forward the call to an HTTP service client. The
 * constructor gets that service client and a logger factory from ServiceClientFactory, keeps the
 * connection settings for workspace-bound clients, and creates the logger. Operations with no
 * response body convert the raw API response with Response.FromApiResponse, while typed results
 * are returned directly.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Refit;
using Evvano.ServiceSdk;
using Evvano.ServiceSdk.Auth;
using Evvano.ServiceSdk.ServiceClients;
using Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations.Commands;

namespace Zenbedex.DataPlatform.DeviceManagement.Sdk;

public class DeviceManagementClient
{
    /// <summary>
    /// Uses the workspace client's type as its log category, so both client types log under one
    /// category.
    /// </summary>
    private readonly ILogger<DeviceManagementClientForWorkspace>? _logger;
    private readonly IHttpServiceClient? _service;

    public DeviceManagementClient(Uri baseUri, ITokenProvider tokenProvider, PlatformClientOptions? options = null)
    {
        BaseUri = baseUri ?? throw new ArgumentNullException(nameof(baseUri));
        TokenProvider = tokenProvider ?? throw new ArgumentNullException(nameof(tokenProvider));
        Options = options;
        (_service, var loggerFactory) = ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(baseUri, tokenProvider, options);
        _logger = loggerFactory.CreateLogger<DeviceManagementClientForWorkspace>();
    }

    /// <summary>
    /// Leaves the service and logger unset; the base operations dereference both, so a derived type
    /// built this way must override every operation it calls.
    /// </summary>
    protected DeviceManagementClient()
    {

    }

    internal Uri BaseUri { get; }

    internal ITokenProvider TokenProvider { get; }

    internal PlatformClientOptions? Options { get; }

    /// <summary>
    /// Builds a new workspace-bound client on each call, passing this instance so that client can
    /// reach the same connection settings.
    /// </summary>
    public virtual DeviceManagementClientForWorkspace GetWorkspaceClient(Guid workspaceId)
    {
        return new DeviceManagementClientForWorkspace(this, workspaceId);
    }
    

	public virtual async Task<Response> DeleteDeviceAsync(Guid workspaceId, string deviceId, CancellationToken cancellationToken = default)
    {
        // The scope stays open until the method returns, so it covers the awaited request.
        using var scope = _logger!.BeginServiceRequest2(workspaceId, deviceId, nameof(workspaceId), nameof(deviceId), nameof(DeleteDeviceAsync));

        var response = await _service!.DeleteDeviceAsync(workspaceId, deviceId, cancellationToken);
        return Response.FromApiResponse(response);
    }



	public virtual async Task<Response<Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations.Configuration>> CreateOrUpdateFleetConfigurationAsync(Guid workspaceId, string configurationName, ConfigurationCreateOrUpdateCommandSystemTextJson command, CancellationToken cancellationToken = default)
    {
        using var scope = _logger!.BeginServiceRequest2(workspaceId, configurationName, nameof(workspaceId), nameof(configurationName), nameof(CreateOrUpdateFleetConfigurationAsync));

        var response = await _service!.CreateOrUpdateFleetConfigurationAsync(workspaceId, configurationName, command, cancellationToken);
        // The typed API response is returned as is, converted implicitly to the SDK response type.
        return response;
    }

	public virtual async Task<Response> SendC2DMessageAsync(Guid workspaceId, string deviceId, Stream messageContent, CancellationToken cancellationToken = default)
    {
        using var scope = _logger!.BeginServiceRequest2(workspaceId, deviceId, nameof(workspaceId), nameof(deviceId), nameof(SendC2DMessageAsync));

        // The stream is passed through unchanged and is sent as the raw octet-stream request body.
        var response = await _service!.SendC2DMessageAsync(workspaceId, deviceId, messageContent, cancellationToken);
        return Response.FromApiResponse(response);
    }

	public virtual async Task<Response<object>> PatchDesiredPropertiesAsync(Guid workspaceId, string deviceId, System.Collections.Generic.IDictionary<string, object> desiredProperties, CancellationToken cancellationToken = default)
    {
        using var scope = _logger!.BeginServiceRequest2(workspaceId, deviceId, nameof(workspaceId), nameof(deviceId), nameof(PatchDesiredPropertiesAsync));

        var response = await _service!.PatchDesiredPropertiesAsync(workspaceId, deviceId, desiredProperties, cancellationToken);
        return response;
    }
}
