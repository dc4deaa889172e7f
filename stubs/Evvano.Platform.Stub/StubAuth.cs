// Stands in for the platform's bearer-token check: takes the caller's subject from the JWT the sign-in stand-in issues.
using System.Text.Json;
using Belbezo.Stubs.SignIn;

namespace Evvano.Platform.Stub;

/// <summary>
/// The caller as the token names it; IsService for app-only tokens.
/// </summary>
public sealed record Caller(Guid SubjectId, string? Name, string? Email, bool IsService);

/// <summary>
/// The one place that reads tokens: a JWT signed by the sign-in stand-in (key "SignIn:SigningKey"),
/// not expired, whose "oid" (else "sub") is a GUID.
/// </summary>
public static class StubAuth
{
    /// <summary>
    /// Public metadata takes no token; the device routes take a provisioning token instead.
    /// </summary>
    public static bool IsAnonymous(PathString path)
        => path.Equals("/metadata/public", StringComparison.OrdinalIgnoreCase) || path.StartsWithSegments("/device");

    public static Caller? ReadCaller(string? authorization, string signingKey)
    {
        var claims = Jwt.Read(signingKey, Bearer(authorization) ?? "");
        if (claims is null)
        {
            return null;
        }
        var subject = Claim(claims.Value, "oid") ?? Claim(claims.Value, "sub");
        return Guid.TryParse(subject, out var subjectId)
            ? new Caller(subjectId, Claim(claims.Value, "name"), Claim(claims.Value, "preferred_username") ?? Claim(claims.Value, "email") ?? Claim(claims.Value, "upn"), Claim(claims.Value, "idtyp") == "app")
            : null;
    }

    /// <summary>
    /// The bearer value of an Authorization header, or null.
    /// </summary>
    public static string? Bearer(string? authorization)
        => authorization is not null && authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? authorization[7..].Trim() : null;

    private static string? Claim(JsonElement claims, string name)
        => claims.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
}
