// Stands in for Microsoft Graph at https://graph.microsoft.com (reached through the proxy): the three v1.0
// calls of `rbac entra-id assign` (users by mail, directory objects by id, app role assignments of a service
// principal) over the users and service principals of the settings. Assignments are kept in memory
// (SignInStandIn.AppRoleAssignments), with whatever app role id they name.
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Belbezo.Stubs.SignIn;

/// <summary>An app role assignment as Graph holds it; the app role id is kept as given.</summary>
public sealed record AppRoleAssignment(Guid PrincipalId, Guid ResourceId, string AppRoleId);

internal static class GraphEndpoints
{
    public static void MapGraph(this WebApplication app, SignInSettings settings, ConcurrentDictionary<AppRoleAssignment, bool> assignments)
    {
        var graph = app.MapGroup("/v1.0").RequireHost("graph.microsoft.com").AddEndpointFilter(async (context, next) =>
            Jwt.Read(settings.SigningKey, context.HttpContext.Request.Headers.Authorization.ToString().Replace("Bearer ", "")) is null
                ? Error(401, "InvalidAuthenticationToken", "Access token validation failure.")
                : await next(context));

        graph.MapGet("/users", (HttpRequest request) =>
        {
            var mail = Regex.Match(request.Query["$filter"].ToString(), "^mail eq '(.*)'$").Groups[1].Value.Replace("''", "'");
            return Results.Json(new
            {
                value = settings.Users.Where(u => string.Equals(u.Email, mail, StringComparison.OrdinalIgnoreCase))
                    .Select(u => new { id = u.ObjectId, mail = u.Email, displayName = u.Name }),
            });
        });

        graph.MapGet("/directoryObjects/{id:guid}", (Guid id) =>
            settings.Users.Where(u => u.ObjectId == id).Select(u => u.Name)
                .Concat(settings.ServicePrincipals.Where(p => p.ObjectId == id).Select(p => p.Name ?? p.ClientId))
                .FirstOrDefault() is { } displayName
                ? Results.Json(new { id, displayName })
                : Error(404, "Request_ResourceNotFound", $"Resource '{id}' does not exist or one of its queried reference-property objects are not present."));

        graph.MapPost("/servicePrincipals/{id:guid}/appRoleAssignedTo", (Guid id, AppRoleAssignment body) =>
            assignments.TryAdd(body with { ResourceId = id }, true)
                ? Results.Json(new { id = Guid.NewGuid(), body.PrincipalId, resourceId = id, body.AppRoleId, createdDateTime = DateTimeOffset.UtcNow }, statusCode: 201)
                : Error(400, "Request_BadRequest", "Permission being assigned already exists on the object"));
    }

    private static IResult Error(int status, string code, string message) =>
        Results.Json(new { error = new { code, message } }, statusCode: status);
}
