/*
 * Sends device-management requests for one fixed workspace by wrapping the internal HTTP service
 * client and putting the stored workspace id into each request route. The public constructor
 * builds the service client through the factory and takes the logger factory from it. The internal
 * constructor reuses a parent client's base URI, token provider and options. Each operation opens
 * a logging scope keyed by workspace and device or configuration name, awaits the service call
 * inside it, and returns the result.
 */
using Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations;
using Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations.Commands;
using Microsoft.Extensions.Logging;
using Refit;
using Evvano.ServiceSdk;
using Evvano.ServiceSdk.Auth;
using Evvano.ServiceSdk.ServiceClients;
using System.Text.Json.Nodes;

namespace Zenbedex.DataPlatform.DeviceManagement.Sdk;

public class DeviceManagementClientForWorkspace
{
    private readonly ILogger<DeviceManagementClientForWorkspace> _logger;
    private readonly IHttpServiceClient _service;

    public DeviceManagementClientForWorkspace(Uri baseUri, ITokenProvider tokenProvider, Guid workspaceId, PlatformClientOptions? options = null)
    {
        WorkspaceId = workspaceId;

        // The factory result is deconstructed into the service client and a logger factory, and
        // the logger is created from that same factory.
        var client = ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(baseUri, tokenProvider, options);

        (_service, var loggerFactory) = client;

        _logger = loggerFactory.CreateLogger<DeviceManagementClientForWorkspace>();
    }

    internal DeviceManagementClientForWorkspace(DeviceManagementClient parentClient, Guid workspaceId)
        : this(parentClient.BaseUri, parentClient.TokenProvider, workspaceId, parentClient.Options)
    {
    }

    /// <summary>
    /// For mocking purposes only.
    /// </summary>
    protected DeviceManagementClientForWorkspace(Guid workspaceId)
    {
        WorkspaceId = workspaceId;

        // Protect against nullability errors
        _logger = null!;
        // Subclasses built through this constructor must override every operation they use, since
        // the base methods would dereference these null fields.
        _service = null!;
    }

    public Guid WorkspaceId { get; }

    public virtual async Task<Response> DeleteDeviceAsync(
        string deviceId,
        CancellationToken cancellationToken = default)
    {
        // The scope stays open until the awaited call finishes, so log entries written during the
        // request carry the workspace and device id.
        using (_logger.BeginServiceRequest(WorkspaceId, deviceId))
        {
            var response = await _service.DeleteDeviceAsync(WorkspaceId, deviceId, cancellationToken);
            // The untyped API response is turned into the SDK's own Response type here.
            return Response.FromApiResponse(response);
        }
    }

    public virtual async Task<Response<Configuration>> CreateOrUpdateFleetConfigurationAsync(
       string configurationName,
       ConfigurationCreateOrUpdateCommandSystemTextJson command,
       CancellationToken cancellationToken = default)
    {
        using (_logger.BeginServiceRequest(WorkspaceId, configurationName))
        {
            var response = await _service.CreateOrUpdateFleetConfigurationAsync(
                WorkspaceId,
                configurationName,
                command,
                cancellationToken);

            // The typed response from the service is returned without calling FromApiResponse.
            return response;
        }
    }

    public virtual async Task<Response> SendC2DMessageAsync(
        string deviceId,
        Stream messageContent,
        CancellationToken cancellationToken = default)
    {
        using (_logger.BeginServiceRequest(WorkspaceId, deviceId))
        {
            // The stream is passed on as the request body and is not disposed here, so the caller
            // keeps ownership of it.
            var response = await _service.SendC2DMessageAsync(WorkspaceId, deviceId, messageContent, cancellationToken);
            return Response.FromApiResponse(response);
        }
    }

    public virtual async Task<Response<object>> PatchDesiredPropertiesAsync(
        string deviceId,
        IDictionary<string, object?> desiredProperties,
        CancellationToken cancellationToken = default)
    {
        using (_logger.BeginServiceRequest(WorkspaceId, deviceId))
        {
            var response = await _service.PatchDesiredPropertiesAsync(WorkspaceId, deviceId, desiredProperties, cancellationToken);
            return response;
        }
    }
}
