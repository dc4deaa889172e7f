// Stands in for the IAM service (Evvano.IotPlatform.Iam.Sdk IHttpServiceClient: /subjects, /role-assignments).
using Evvano.IotPlatform.Iam.Protocols;
using Evvano.IotPlatform.Iam.Protocols.RoleAssignments;
using Evvano.IotPlatform.Iam.Protocols.Subjects;
using Belbezo.Stubs.SignIn;
using Microsoft.AspNetCore.Mvc;

namespace Evvano.Platform.Stub;

public static class IamRoutes
{
    public static void Map(WebApplication app, Store store)
    {
        // IAM resolves the directory's users and service principals (the sign-in stand-in's) before
        // they first call, as it resolves any Entra ID object.
        var directory = app.Configuration.GetSection("SignIn").Get<SignInSettings>() ?? new();
        foreach (var caller in directory.Users.Select(u => new Caller(u.ObjectId, u.Name, u.Email, false))
            .Concat(directory.ServicePrincipals.Select(p => new Caller(p.ObjectId, p.Name, null, true)))
            .Where(c => !store.Subjects.ContainsKey(c.SubjectId)))
        {
            store.Remember(caller);
        }

        app.MapGet("/subjects/{subjectId:guid}", (Guid subjectId) =>
        {
            lock (store.Gate)
            {
                return store.Subjects.TryGetValue(subjectId, out var subject)
                    ? Results.Ok(subject)
                    : Http.Problem(404, IamProblems.SubjectNotFound, "Subject not found.", $"Subject '{subjectId}' is not known.");
            }
        });

        app.MapPost("/subjects/$batch/get", ([FromBody] SubjectBatchRequest request) =>
        {
            lock (store.Gate)
            {
                return Results.Ok(new SubjectBatchResponse { Subjects = request.SubjectIds.Distinct().Where(store.Subjects.ContainsKey).Select(id => store.Subjects[id]).ToList() });
            }
        });

        // Checks an assignment: its asset lies in a workspace the caller may manage, its subject is
        // known, and its role is one of the asset's kind ("/workspaces/{id}/streams/{id}" takes
        // "/streams/..." roles).
        IResult? Check(HttpContext ctx, RoleAssignment assignment)
        {
            var segments = assignment.AssetId.Split('/');
            if (segments.Length < 3 || segments.Length % 2 == 0 || segments[1] != "workspaces" || !Guid.TryParse(segments[2], out var workspaceId))
            {
                return Http.Problem(400, IamProblems.UnsupportedAssetId, "Unsupported asset id.", $"Asset '{assignment.AssetId}' is not a workspace asset.");
            }
            if (store.Workspace(ctx, workspaceId, null, IamProblems.AuthorizationError, out _) is { } denied)
            {
                return denied;
            }
            if (!store.Subjects.ContainsKey(assignment.SubjectId))
            {
                return Http.Problem(404, IamProblems.SubjectNotFound, "Subject not found.", $"Subject '{assignment.SubjectId}' is not known.");
            }
            return assignment.Role.StartsWith($"/{segments[^2]}/", StringComparison.Ordinal)
                ? null
                : Http.Problem(400, IamProblems.InvalidRoleAssignment, "Invalid role assignment.", $"Role '{assignment.Role}' does not apply to asset '{assignment.AssetId}'.");
        }

        app.MapPut("/role-assignments", (HttpContext ctx, [FromBody] RoleAssignment assignment) =>
        {
            lock (store.Gate)
            {
                if (Check(ctx, assignment) is { } denied)
                {
                    return denied;
                }
                if (!store.RoleAssignments.Contains(assignment))
                {
                    store.RoleAssignments.Add(assignment);
                }
                return Results.Ok();
            }
        });

        app.MapDelete("/role-assignments", (HttpContext ctx, [FromBody] RoleAssignment assignment) =>
        {
            lock (store.Gate)
            {
                if (Check(ctx, assignment) is { } denied)
                {
                    return denied;
                }
                return store.RoleAssignments.Remove(assignment)
                    ? Results.NoContent()
                    : Http.Problem(404, null, "Role assignment not found.", $"Subject '{assignment.SubjectId}' holds no role '{assignment.Role}' on '{assignment.AssetId}'.");
            }
        });

        app.MapGet("/role-assignments/workspaces/{workspaceId:guid}", (HttpContext ctx, Guid workspaceId) =>
        {
            lock (store.Gate)
            {
                if (store.Workspace(ctx, workspaceId, null, IamProblems.AuthorizationError, out _) is { } denied)
                {
                    return denied;
                }
                return Results.Ok(store.RoleAssignments
                    .Where(r => Store.IsUnder(r.AssetId, workspaceId))
                    .Select(r =>
                    {
                        var subject = store.Subjects.GetValueOrDefault(r.SubjectId);
                        return new RoleAssignmentWithSubjectInfo
                        {
                            SubjectId = r.SubjectId,
                            SubjectType = subject?.Type.ToString().ToLowerInvariant(),
                            SubjectDisplayName = subject?.DisplayName,
                            SubjectEmail = string.IsNullOrEmpty(subject?.User?.EmailAddress) ? null : subject.User.EmailAddress,
                            AssetId = r.AssetId,
                            Role = r.Role,
                        };
                    })
                    .ToList());
            }
        });
    }
}
