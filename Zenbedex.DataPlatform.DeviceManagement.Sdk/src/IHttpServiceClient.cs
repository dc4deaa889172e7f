using Refit;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations.Commands;

namespace Zenbedex.DataPlatform.DeviceManagement.Sdk;


/// <summary>
/// Refit generates the implementation from these attributes. Every route pins the same api-version
/// query value, so changing one route's version is a per-route edit.
/// </summary>
public  interface IHttpServiceClient
{
	/// <summary>
    /// Delete a device
    /// </summary>
    /// <param name="workspaceId">The workspace ID</param>
    /// <param name="deviceId">The device ID to delete</param>
    /// <param name="cancellationToken">The token to monitor for cancellation requests. The default value is System.Threading.CancellationToken.None</param>
    /// <returns>An empty response</returns>
	[Delete("/workspaces/{workspaceId}/devices/{deviceId}?api-version=2023-06-30-preview")]
    Task<IApiResponse> DeleteDeviceAsync([AliasAs("workspaceId")] Guid workspaceId, [AliasAs("deviceId")] string deviceId, CancellationToken cancellationToken);


	/// <summary>
    /// Create or update a configuration
    /// </summary>
    /// <param name="workspaceId">The workspace ID</param>
    /// <param name="configurationName">The name of the configuration</param>
    /// <param name="command">The HTTP request body</param>
    /// <param name="cancellationToken">The token to monitor for cancellation requests. The default value is System.Threading.CancellationToken.None</param>
    /// <returns>The API response</returns>
	[Put("/workspaces/{workspaceId}/configurations/{configurationName}?api-version=2023-06-30-preview")]
    Task<ApiResponse<Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations.Configuration>> CreateOrUpdateFleetConfigurationAsync([AliasAs("workspaceId")] Guid workspaceId, [AliasAs("configurationName")] string configurationName, [Body] ConfigurationCreateOrUpdateCommandSystemTextJson command, CancellationToken cancellationToken);


	/// <summary>
    /// Send cloud-to-device message to a device
    /// </summary>
    /// <param name="workspaceId">The workspace ID</param>
    /// <param name="deviceId">The device ID to which the message is to be send</param>
    /// <param name="messageContent">The message content</param>
    /// <param name="cancellationToken">The token to monitor for cancellation requests. The default value is System.Threading.CancellationToken.None</param>
	[Post("/workspaces/{workspaceId}/devices/{deviceId}/send-c2d-message?api-version=2023-06-30-preview")]
    [Headers("Content-Type: application/octet-stream")]
    Task<IApiResponse> SendC2DMessageAsync([AliasAs("workspaceId")] Guid workspaceId, [AliasAs("deviceId")] string deviceId, Stream messageContent, CancellationToken cancellationToken);


	/// <summary>
    /// Update device's desired properties
    /// </summary>
    /// <param name="workspaceId">The ID of the workspace</param>
    /// <param name="deviceId">The device ID</param>
    /// <param name="desiredProperties">
    ///  Desired properties
    /// </param>
    /// <param name="cancellationToken">The token to monitor for cancellation requests. The default value is System.Threading.CancellationToken.None</param>
    /// <returns>The actual state of the device</returns>
	[Patch("/workspaces/{workspaceId}/devices/{deviceId}/desired-properties?api-version=2023-06-30-preview")]
    System.Threading.Tasks.Task<Refit.ApiResponse<object>> PatchDesiredPropertiesAsync([Refit.AliasAs("workspaceId")] System.Guid workspaceId, [Refit.AliasAs("deviceId")] string deviceId, [Refit.Body] System.Collections.Generic.IDictionary<string, object> desiredProperties, System.Threading.CancellationToken cancellationToken);
}
