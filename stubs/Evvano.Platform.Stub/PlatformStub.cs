// Stands in for the platform's HTTP front: one web server answering every service's routes under the instance URI.
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Belbezo.Stubs.SignIn;
using Evvano.IotPlatform.Iam.Protocols.Subjects;

namespace Evvano.Platform.Stub;

/// <summary>
/// Instance settings (section "Platform"): the Entra ID values that /metadata reports and the
/// sign-in stand-in answers for, and subjects known before they first call.
/// </summary>
public sealed class PlatformSettings
{
    public string? InstanceHostname { get; set; }
    public string TenantId { get; set; } = "";
    public string CliClientId { get; set; } = "";
    public string BaseIdUri { get; set; } = "";
    public string? PlatformAppObjectId { get; set; }
    public string SubscriptionId { get; set; } = "";
    public List<Subject> Subjects { get; set; } = [];
}

public static class PlatformStub
{
    /// <summary>
    /// Builds the stand-in from command-line arguments (e.g. --urls http://127.0.0.1:5080); the
    /// program runs it, tests start it in their own process.
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory,
            ApplicationName = typeof(PlatformStub).Assembly.GetName().Name,
        });
        // Bodies as the SDK clients write and read them: camelCase, enums by name.
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.Converters.Add(new JsonStringEnumConverter()));
        builder.Services.AddProblemDetails();
        // The sign-in and Graph stand-ins start and stop with this one.
        SignInStandIn.AddTo(builder.Services);
        builder.Services.AddSingleton<Store>();

        var app = builder.Build();
        var settings = app.Configuration.GetSection("Platform").Get<PlatformSettings>() ?? new();
        var store = app.Services.GetRequiredService<Store>();
        var signingKey = app.Configuration["SignIn:SigningKey"] ?? "";
        foreach (var subject in settings.Subjects)
        {
            store.Subjects[subject.SubjectId] = subject;
        }

        app.UseExceptionHandler();
        app.UseStatusCodePages();
        app.Use(async (ctx, next) =>
        {
            if (!StubAuth.IsAnonymous(ctx.Request.Path))
            {
                var caller = StubAuth.ReadCaller(ctx.Request.Headers.Authorization, signingKey);
                if (caller is null)
                {
                    ctx.Response.Headers.WWWAuthenticate = "Bearer";
                    await Results.Problem(statusCode: 401, title: "A valid bearer token is required.").ExecuteAsync(ctx);
                    return;
                }
                ctx.Items[typeof(Caller)] = caller;
                lock (store.Gate)
                {
                    store.Remember(caller);
                }
            }
            try
            {
                await next(ctx);
            }
            catch (InvalidInput e)
            {
                await Http.Problem(400, null, "The request is invalid.", e.Message).ExecuteAsync(ctx);
            }
        });

        MetadataRoutes.Map(app, settings);
        WorkspaceRoutes.Map(app, store, settings);
        IngressRoutes.Map(app, store);
        IamRoutes.Map(app, store);
        DeviceProvisioningRoutes.Map(app, store);
        DeviceManagementRoutes.Map(app, store);
        return app;
    }
}

/// <summary>
/// Thrown by model builders for a request they cannot build from; answered with 400.
/// </summary>
public sealed class InvalidInput(string message) : Exception(message);

/// <summary>
/// Response helpers shared by the route groups.
/// </summary>
public static class Http
{
    public static Caller Caller(this HttpContext ctx) => (Caller)ctx.Items[typeof(Caller)]!;

    public static IResult Problem(int status, string? type, string title, string? detail = null)
        => Results.Problem(detail, statusCode: status, title: title, type: type);

    public static IResult Created(object value) => Results.Json(value, statusCode: 201);

    /// <summary>
    /// 201 when the thing was made by this call, 200 when it was there already.
    /// </summary>
    public static IResult Saved(object value, bool created) => created ? Created(value) : Results.Ok(value);

    /// <summary>
    /// Checks the protocol models' own validation (attributes and IValidatableObject) on each
    /// non-null part; null when all pass.
    /// </summary>
    public static IResult? Invalid(string? type, params object?[] parts)
    {
        var errors = new List<ValidationResult>();
        foreach (var part in parts.OfType<object>())
        {
            Validator.TryValidateObject(part, new ValidationContext(part), errors, validateAllProperties: true);
        }
        return errors.Count == 0 ? null : Problem(400, type, "The request is invalid.", string.Join(" ", errors.Select(e => e.ErrorMessage)));
    }

    /// <summary>
    /// The one access rule of every service: the workspace must exist (404) and the caller must
    /// hold a role on it or on an asset under it (403). Each service names its own problem types.
    /// </summary>
    public static IResult? Workspace(this Store store, HttpContext ctx, Guid workspaceId, string? notFoundType, string? forbiddenType, out WorkspaceEntry ws)
    {
        if (!store.Workspaces.TryGetValue(workspaceId, out ws!))
        {
            return Problem(404, notFoundType, "Workspace not found.", $"Workspace '{workspaceId}' does not exist.");
        }
        return store.HasRoleUnder(ctx.Caller().SubjectId, workspaceId)
            ? null
            : Problem(403, forbiddenType, "Forbidden.", $"The caller holds no role in workspace '{workspaceId}'.");
    }

    /// <summary>
    /// Reads "Key=Value;..." connection strings (storage, Event Hubs, Service Bus, PostgreSQL).
    /// </summary>
    public static Dictionary<string, string> ConnectionString(string value)
        => value.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(p => p.Split('=', 2))
            .Where(p => p.Length == 2)
            .GroupBy(p => p[0], StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.Last()[1], StringComparer.OrdinalIgnoreCase);

    public static T Need<T>(T? value, string message) where T : class => value ?? throw new InvalidInput(message);

    public static string Secret(int bytes = 32) => Convert.ToBase64String(System.Security.Cryptography.RandomNumberGenerator.GetBytes(bytes));
}
