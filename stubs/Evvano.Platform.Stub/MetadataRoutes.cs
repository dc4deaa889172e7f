// Stands in for the instance metadata service (Evvano.IotPlatform.InstanceMetadata.Sdk IHttpServiceClient: /metadata, /metadata/public).
using Evvano.IotPlatform.InstanceMetadata.Protocols;

namespace Evvano.Platform.Stub;

public static class MetadataRoutes
{
    public static void Map(WebApplication app, PlatformSettings settings)
    {
        // Both answers describe this instance; the host falls back to the one the caller reached.
        Metadata Describe(HttpContext ctx) => new()
        {
            InstanceHostname = string.IsNullOrEmpty(settings.InstanceHostname) ? ctx.Request.Host.Host : settings.InstanceHostname,
            IdentityProviders = new InstanceIdentityProviders
            {
                EntraId = new InstanceEntraId
                {
                    TenantId = settings.TenantId,
                    BaseIdUri = new Uri(settings.BaseIdUri),
                    CliClientId = settings.CliClientId,
                    PlatformAppObjectId = settings.PlatformAppObjectId,
                },
            },
        };

        app.MapGet("/metadata/public", (HttpContext ctx) => Results.Ok(Describe(ctx)));
        app.MapGet("/metadata", (HttpContext ctx) => Results.Ok(Describe(ctx)));
    }
}
