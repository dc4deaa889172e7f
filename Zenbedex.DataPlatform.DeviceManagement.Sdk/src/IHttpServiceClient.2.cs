using Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations;
using Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations.Commands;
using Refit;
using System.Text.Json.Nodes;

namespace Zenbedex.DataPlatform.DeviceManagement.Sdk;

/// <summary>
/// The service used only for the internal realization of the client. We don't want to expose Refit in the public API,
/// so we need to hide this reference.
/// </summary>
internal interface IHttpServiceClient: IDisposable
{
    [Delete("/api/v2/workspaces/{workspaceId}/devices/{deviceId}")]
    Task<IApiResponse> DeleteDeviceAsync(
        Guid workspaceId,
        string deviceId,
        CancellationToken cancellationToken);

    /// <summary>
    /// Create and update are the same PATCH to a named configuration, so repeating a call with the
    /// same name updates instead of duplicating.
    /// </summary>
    [Patch("/api/v2/workspaces/{workspaceId}/twin-configurations/{configurationName}")]
    Task<ApiResponse<Configuration>> CreateOrUpdateFleetConfigurationAsync(
        Guid workspaceId,
        string configurationName,
        [Body] ConfigurationCreateOrUpdateCommandSystemTextJson command,
        CancellationToken cancellationToken);

    /// <summary>
    /// The raw stream is sent as the body, so its bytes reach the device unchanged.
    /// </summary>
    [Post("/api/v2/workspaces/{workspaceId}/devices/{deviceId}/c2d-messages")]
    Task<IApiResponse> SendC2DMessageAsync(
        Guid workspaceId,
        string deviceId,
        [Body] Stream messageContent,
        CancellationToken cancellationToken);

    /// <summary>
    /// Sends only the keys present in the dictionary; the response body is untyped, so callers get
    /// a plain object back.
    /// </summary>
    [Patch("/api/v2/workspaces/{workspaceId}/devices/{deviceId}/twin/desired-properties")]
    Task<ApiResponse<object>> PatchDesiredPropertiesAsync(
        Guid workspaceId,
        string deviceId,
        [Body] IDictionary<string, object?> desiredProperties,
        CancellationToken cancellationToken);
}
