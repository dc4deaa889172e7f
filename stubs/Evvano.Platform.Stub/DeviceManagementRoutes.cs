// Stands in for the device management service (Zenbedex.DataPlatform.DeviceManagement.Sdk IHttpServiceClient.2.cs: /api/v2/workspaces/{id}/devices, twin-configurations).
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;
using Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations;
using Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations.Commands;

namespace Evvano.Platform.Stub;

public static class DeviceManagementRoutes
{
    public static void Map(WebApplication app, Store store)
    {
        const string ws = "/api/v2/workspaces/{workspaceId:guid}";

        IResult? Device(HttpContext ctx, Guid workspaceId, string deviceId, out DeviceEntry device)
        {
            device = null!;
            return store.Workspace(ctx, workspaceId, null, null, out var w)
                ?? (w.Devices.TryGetValue(deviceId, out device!) ? null : Http.Problem(404, null, "Device not found.", $"Device '{deviceId}' is not registered in workspace '{workspaceId}'."));
        }

        // Deleting a device also revokes its registration tokens.
        app.MapDelete(ws + "/devices/{deviceId}", (HttpContext ctx, Guid workspaceId, string deviceId) =>
        {
            lock (store.Gate)
            {
                if (Device(ctx, workspaceId, deviceId, out _) is { } denied)
                {
                    return denied;
                }
                var w = store.Workspaces[workspaceId];
                w.Devices.Remove(deviceId);
                foreach (var token in w.RegistrationTokens.Values.Where(t => t.DeviceId == deviceId))
                {
                    token.Revoked = true;
                }
                return Results.NoContent();
            }
        });

        app.MapPatch(ws + "/twin-configurations/{configurationName}", (HttpContext ctx, Guid workspaceId, string configurationName, [FromBody] ConfigurationCreateOrUpdateCommandSystemTextJson command) =>
        {
            lock (store.Gate)
            {
                if ((store.Workspace(ctx, workspaceId, null, null, out var w) ?? Http.Invalid(null, command)) is { } denied)
                {
                    return denied;
                }
                var old = w.Configurations.GetValueOrDefault(configurationName);
                var targetCondition = command.TargetCondition ?? old?.TargetCondition;
                var path = command.DesiredPropertyPath ?? old?.DesiredPropertyPath;
                var desired = command.DesiredProperty ?? (JsonElement?)old?.DesiredProperty;
                if (targetCondition is null || path is null || desired is null)
                {
                    return Http.Problem(400, null, "The request is invalid.", "A new configuration needs a target condition, a desired property path and a desired property.");
                }
                var now = DateTimeOffset.UtcNow;
                var configuration = w.Configurations[configurationName] = new Configuration
                {
                    Name = configurationName,
                    CreatedTime = old?.CreatedTime ?? now,
                    LastUpdatedTime = now,
                    Priority = command.Priority ?? old?.Priority ?? 0,
                    TargetCondition = targetCondition,
                    DesiredPropertyPath = path,
                    DesiredProperty = desired.Value,
                    SystemMetrics = new ConfigurationSystemMetrics(),
                    ContentVersion = (old?.ContentVersion ?? 0) + 1,
                };
                return Http.Saved(configuration, old is null);
            }
        });

        // The message is queued for the device as sent.
        app.MapPost(ws + "/devices/{deviceId}/c2d-messages", async (HttpContext ctx, Guid workspaceId, string deviceId) =>
        {
            using var body = new MemoryStream();
            await ctx.Request.Body.CopyToAsync(body);
            lock (store.Gate)
            {
                if (Device(ctx, workspaceId, deviceId, out var device) is { } denied)
                {
                    return denied;
                }
                device.CloudToDeviceMessages.Add(body.ToArray());
                return Results.Accepted();
            }
        });

        // A merge patch: null removes a property, objects merge, anything else replaces.
        app.MapPatch(ws + "/devices/{deviceId}/twin/desired-properties", (HttpContext ctx, Guid workspaceId, string deviceId, [FromBody] JsonObject patch) =>
        {
            lock (store.Gate)
            {
                if (Device(ctx, workspaceId, deviceId, out var device) is { } denied)
                {
                    return denied;
                }
                Merge(device.DesiredProperties, patch);
                return Results.Ok(device.DesiredProperties);
            }
        });
    }

    static void Merge(JsonObject target, JsonObject patch)
    {
        foreach (var (name, value) in patch)
        {
            if (value is null)
            {
                target.Remove(name);
            }
            else if (value is JsonObject inner && target[name] is JsonObject existing)
            {
                Merge(existing, inner);
            }
            else
            {
                target[name] = value.DeepClone();
            }
        }
    }
}
