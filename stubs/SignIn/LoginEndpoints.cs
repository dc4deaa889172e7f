// Stands in for Microsoft Entra ID at https://login.microsoftonline.com (reached through the proxy): the
// authorize step, which signs in the first user of the settings and hands code, state and client_info back
// to the redirect URI as a form post, and the token endpoint for the authorization_code, refresh_token and
// client_credentials grants. Instance discovery is not served (404); MSAL then uses its built-in metadata.
using System.Buffers.Text;
using System.Net;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Belbezo.Stubs.SignIn;

internal static class LoginEndpoints
{
    private static readonly string[] _oidcScopes = ["openid", "profile", "offline_access"];

    public static void MapLogin(this WebApplication app, SignInSettings settings)
    {
        var key = settings.SigningKey;

        app.MapGet("/{tid}/oauth2/v2.0/authorize", (string tid, string redirect_uri, string state) =>
        {
            // Every authorization signs in the first configured user with no sign-in page, where
            // Entra ID authenticates whoever is at the browser.
            var user = settings.Users[0];
            var fields = new Dictionary<string, string>
            {
                ["code"] = Jwt.Create(key, new { typ = "code", oid = user.ObjectId, exp = ExpiresIn(300) }),
                ["state"] = state,
                ["client_info"] = ClientInfo(tid, user),
            };
            return Results.Content(
                $"<html><body onload=\"document.forms[0].submit()\">\n<form method=\"post\" action=\"{WebUtility.HtmlEncode(redirect_uri)}\">\n"
                + string.Concat(fields.Select(f => $"<input type=\"hidden\" name=\"{f.Key}\" value=\"{WebUtility.HtmlEncode(f.Value)}\"/>\n"))
                + "</form>\n</body></html>\n",
                "text/html");
        });

        app.MapPost("/{tid}/oauth2/v2.0/token", async (string tid, HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            var clientId = form["client_id"].ToString();
            var scope = form["scope"].ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(s => !_oidcScopes.Contains(s)) ?? "";
            var grantType = form["grant_type"].ToString();

            if (grantType == "client_credentials")
            {
                var principal = settings.ServicePrincipals.FirstOrDefault(p => p.ClientId == clientId);
                if (principal is null)
                {
                    return Error(400, "unauthorized_client", $"AADSTS700016: Application with identifier '{clientId}' was not found in the directory '{tid}'.");
                }

                if (principal.ClientSecret != form["client_secret"])
                {
                    return Error(401, "invalid_client", $"AADSTS7000215: Invalid client secret provided. Ensure the secret being sent in the request is the client secret value, not the client secret ID, for a secret added to app '{clientId}'.");
                }

                return Results.Json(new { token_type = "Bearer", expires_in = 3600, ext_expires_in = 3600, access_token = AccessToken(key, tid, scope, clientId, principal.ObjectId, null) });
            }

            var grant = grantType switch
            {
                "authorization_code" => Jwt.Read(key, form["code"].ToString()),
                "refresh_token" => Jwt.Read(key, form["refresh_token"].ToString()),
                _ => null,
            };
            var user = grant?.GetProperty("typ").GetString() == (grantType == "authorization_code" ? "code" : "refresh")
                ? settings.Users.FirstOrDefault(u => u.ObjectId == grant.Value.GetProperty("oid").GetGuid())
                : null;
            if (user is null)
            {
                return Error(400, "invalid_grant", "AADSTS70008: The provided authorization code or refresh token has expired or is not valid.");
            }

            return Results.Json(new
            {
                token_type = "Bearer",
                scope,
                expires_in = 3600,
                ext_expires_in = 3600,
                access_token = AccessToken(key, tid, scope, clientId, user.ObjectId, user),
                refresh_token = Jwt.Create(key, new { typ = "refresh", oid = user.ObjectId, exp = ExpiresIn(90 * 24 * 3600) }),
                id_token = Jwt.Create(key, new
                {
                    iss = Issuer(tid), aud = clientId, tid, oid = user.ObjectId, sub = user.ObjectId,
                    preferred_username = user.Email, name = user.Name, ver = "2.0",
                    iat = ExpiresIn(0), nbf = ExpiresIn(0), exp = ExpiresIn(3600),
                }),
                client_info = ClientInfo(tid, user),
            });
        });
    }

    // The audience is the scope less its last segment: "https://iam.host/All" is for "https://iam.host".
    // A token without a user is an app-only token (idtyp "app"), as client credentials give.
    private static string AccessToken(string key, string tid, string scope, string clientId, Guid objectId, DirectoryUser? user) => Jwt.Create(key, new
    {
        iss = Issuer(tid), aud = scope[..Math.Max(0, scope.LastIndexOf('/'))], scp = scope[(scope.LastIndexOf('/') + 1)..],
        tid, oid = objectId, sub = objectId, azp = clientId, idtyp = user is null ? "app" : "user", name = user?.Name, preferred_username = user?.Email,
        iat = ExpiresIn(0), nbf = ExpiresIn(0), exp = ExpiresIn(3600),
    });

    private static string Issuer(string tid) => $"https://login.microsoftonline.com/{tid}/v2.0";

    private static string ClientInfo(string tid, DirectoryUser user) =>
        Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(new { uid = user.ObjectId, utid = tid }));

    private static long ExpiresIn(int seconds) => DateTimeOffset.UtcNow.ToUnixTimeSeconds() + seconds;

    private static IResult Error(int status, string error, string description) =>
        Results.Json(new { error, error_description = description, error_codes = new[] { int.Parse(description[6..description.IndexOf(':')]) } }, statusCode: status);
}
