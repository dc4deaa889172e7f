// Stands in for the workspace management service (Evvano.IotPlatform.WorkspaceManagement.Sdk IHttpServiceClient: /workspaces, /users/me/workspaces).
using Evvano.IotPlatform.Iam.Protocols.RoleAssignments;
using Evvano.IotPlatform.WorkspaceManagement.Protocols;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands;
using Microsoft.AspNetCore.Mvc;

namespace Evvano.Platform.Stub;

/// <summary>
/// Maps the workspace routes onto the in-memory Store, and each handler takes its Gate lock.
/// Creating a workspace generates a storage account name and connection string, gives the caller an
/// Owner role on the workspace asset, and adds a default stream. The other routes that take a
/// workspace id first pass Http.Workspace's 404/403 check.
/// </summary>
public static class WorkspaceRoutes
{
    const string _notFound = WorkspaceManagementProblems.WorkspaceNotFound;
    const string _forbidden = WorkspaceManagementProblems.AuthorizationError;
    const string _invalid = WorkspaceManagementProblems.ValidationError;

    public static void Map(WebApplication app, Store store, PlatformSettings settings)
    {
        // The caller's workspaces: those it holds a role in, soft-deleted ones left out, oldest
        // first; the oldest is its default.
        List<Workspace> Mine(HttpContext ctx) => store.Workspaces.Values
            .Where(w => store.HasRoleUnder(ctx.Caller().SubjectId, w.Id) && w.Workspace.StateChangeReason != WorkspaceStateChangeReason.WorkspaceDeletion)
            .Select(w => w.Workspace)
            .OrderBy(w => w.CreatedAt)
            .ToList();

        app.MapPost("/workspaces", (HttpContext ctx, [FromBody] CreateWorkspaceCommand command) =>
        {
            if (string.IsNullOrWhiteSpace(command.DisplayName))
            {
                return Http.Problem(400, _invalid, "The request is invalid.", "Display name must not be empty.");
            }
            lock (store.Gate)
            {
                var id = Guid.NewGuid();
                var account = $"st{id:N}"[..24];
                var ws = new WorkspaceEntry
                {
                    Workspace = new Workspace
                    {
                        WorkspaceId = id,
                        DisplayName = command.DisplayName,
                        CreatedAt = DateTimeOffset.UtcNow,
                        CreatedBy = ctx.Caller().SubjectId,
                        State = WorkspaceState.Enabled,
                        WorkspaceDefaultStorage = new WorkspaceDefaultStorage { SubscriptionId = settings.SubscriptionId, ResourceGroupName = $"rg-ws-{id:N}", StorageAccountName = account },
                    },
                    StorageConnectionString = $"DefaultEndpointsProtocol=https;AccountName={account};AccountKey={Http.Secret(64)};EndpointSuffix=core.windows.net",
                    IdentityClientId = Guid.NewGuid().ToString(),
                };
                store.Workspaces[id] = ws;
                store.RoleAssignments.Add(new RoleAssignment { SubjectId = ctx.Caller().SubjectId, AssetId = Store.WorkspaceAssetId(id), Role = Roles.Workspace.Owner });
                IngressRoutes.AddDefaultStream(ws);
                return Http.Created(ws.Workspace);
            }
        });

        app.MapPatch("/workspaces/{workspaceId:guid}", (HttpContext ctx, Guid workspaceId, [FromBody] UpdateWorkspaceCommand command) =>
        {
            lock (store.Gate)
            {
                if (store.Workspace(ctx, workspaceId, _notFound, _forbidden, out var ws) is { } denied)
                {
                    return denied;
                }
                if (command.DisplayName is not null && string.IsNullOrWhiteSpace(command.DisplayName))
                {
                    return Http.Problem(400, _invalid, "The request is invalid.", "Display name must not be empty.");
                }
                ws.Workspace = ws.Workspace with { DisplayName = command.DisplayName ?? ws.Workspace.DisplayName };
                return Results.Ok(ws.Workspace);
            }
        });

        app.MapPut("/workspaces/{workspaceId:guid}/state", (HttpContext ctx, Guid workspaceId, [FromBody] SetWorkspaceStateCommand command) =>
        {
            lock (store.Gate)
            {
                if (store.Workspace(ctx, workspaceId, _notFound, _forbidden, out var ws) is { } denied)
                {
                    return denied;
                }
                ws.Workspace = ws.Workspace with { State = command.State, StateChangeReason = WorkspaceStateChangeReason.Manual };
                return Results.Ok(ws.Workspace);
            }
        });

        // Soft delete disables the workspace for deletion; it stays readable by id.
        app.MapDelete("/workspaces/{workspaceId:guid}", (HttpContext ctx, Guid workspaceId) =>
        {
            lock (store.Gate)
            {
                if (store.Workspace(ctx, workspaceId, _notFound, _forbidden, out var ws) is { } denied)
                {
                    return denied;
                }
                ws.Workspace = ws.Workspace with { State = WorkspaceState.Disabled, StateChangeReason = WorkspaceStateChangeReason.WorkspaceDeletion };
                return Results.NoContent();
            }
        });

        app.MapDelete("/workspaces/{workspaceId:guid}/hard-delete", (HttpContext ctx, Guid workspaceId) =>
        {
            lock (store.Gate)
            {
                if (store.Workspace(ctx, workspaceId, _notFound, _forbidden, out _) is { } denied)
                {
                    return denied;
                }
                store.Workspaces.Remove(workspaceId);
                store.RoleAssignments.RemoveAll(r => Store.IsUnder(r.AssetId, workspaceId));
                return Results.NoContent();
            }
        });

        app.MapGet("/workspaces/{workspaceId:guid}", (HttpContext ctx, Guid workspaceId) =>
        {
            lock (store.Gate)
            {
                return store.Workspace(ctx, workspaceId, _notFound, _forbidden, out var ws) ?? Results.Ok(ws.Workspace);
            }
        });

        app.MapPost("/workspaces/{workspaceId:guid}/storage/secure-uri", (HttpContext ctx, Guid workspaceId, [FromBody] GetStorageSecureUriCommand command) =>
        {
            lock (store.Gate)
            {
                if ((store.Workspace(ctx, workspaceId, _notFound, _forbidden, out var ws) ?? Http.Invalid(_invalid, command)) is { } denied)
                {
                    return denied;
                }
                var container = command.Container switch
                {
                    WorkspaceStorageContainer.Messages => "messages",
                    WorkspaceStorageContainer.Batches => "batches",
                    _ => "dead-letter",
                };
                var expiry = DateTimeOffset.UtcNow.Add(command.Duration).ToString("yyyy-MM-ddTHH:mm:ssZ");
                // The sig value is random bytes rather than a signature made with the account key,
                // so Azure Storage would not accept this URI; only its shape, container and expiry
                // follow a container SAS.
                var signature = Uri.EscapeDataString(Http.Secret());
                return Results.Ok(new WorkspaceStorageSecureUri
                {
                    SecureUri = new Uri($"https://{ws.Workspace.WorkspaceDefaultStorage.StorageAccountName}.blob.core.windows.net/{container}?sv=2024-11-04&sr=c&sp=rl&se={Uri.EscapeDataString(expiry)}&sig={signature}"),
                });
            }
        });

        app.MapGet("/users/me/workspaces/default", (HttpContext ctx) =>
        {
            lock (store.Gate)
            {
                return Mine(ctx).FirstOrDefault() is { } ws
                    ? Results.Ok(ws)
                    : Http.Problem(404, WorkspaceManagementProblems.UserDefaultWorkspaceNotFound, "Default workspace not found.", "The user has no workspace.");
            }
        });

        app.MapGet("/users/me/workspaces", (HttpContext ctx) =>
        {
            lock (store.Gate)
            {
                return Results.Ok(Mine(ctx));
            }
        });

        app.MapGet("/workspaces", () =>
        {
            lock (store.Gate)
            {
                return Results.Ok(store.Workspaces.Values.Select(w => w.Workspace).OrderBy(w => w.CreatedAt).ToList());
            }
        });
    }
}
