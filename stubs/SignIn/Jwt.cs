// Tokens of the stand-in for Microsoft Entra ID: JWTs signed with HMAC-SHA256 (HS256) under the shared
// signing key. Access tokens, id tokens, authorization codes and refresh tokens all take this form.
using System.Buffers.Text;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Belbezo.Stubs.SignIn;

public static class Jwt
{
    public static string Create(string signingKey, object claims)
    {
        var head = Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(new { alg = "HS256", typ = "JWT" }));
        var body = Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(claims));
        return $"{head}.{body}.{Base64Url.EncodeToString(Sign(signingKey, head + "." + body))}";
    }

    /// <summary>The claims of a token signed with the key and not expired; null otherwise.</summary>
    public static JsonElement? Read(string signingKey, string token)
    {
        var parts = token.Split('.');
        if (parts.Length != 3 || !Base64Url.IsValid(parts[2])
            || !CryptographicOperations.FixedTimeEquals(Base64Url.DecodeFromChars(parts[2]), Sign(signingKey, parts[0] + "." + parts[1])))
        {
            return null;
        }

        var claims = JsonDocument.Parse(Base64Url.DecodeFromChars(parts[1])).RootElement;
        return claims.GetProperty("exp").GetInt64() > DateTimeOffset.UtcNow.ToUnixTimeSeconds() ? claims : null;
    }

    private static byte[] Sign(string signingKey, string data) =>
        HMACSHA256.HashData(Encoding.UTF8.GetBytes(signingKey), Encoding.ASCII.GetBytes(data));
}
