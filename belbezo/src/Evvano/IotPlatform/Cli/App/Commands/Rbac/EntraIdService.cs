/*
 * Looks up Entra ID principals and grants app roles through Microsoft Graph. Each public method
 * gets a Graph token from the authentication service for the account and instance in the command
 * context. It then builds a short-lived HttpClient with that bearer token and makes one Graph
 * request per input item. The clients share one static connection handler. Lookups stop at the
 * first failure and return a ResolveResult that holds either every resolved (name, object ID) pair
 * in input order or only an error message.
 */
using Evvano.IotPlatform.Cli.App.Accounts;
using Evvano.IotPlatform.Cli.App.Context;
using System.Net.Http.Json;
using System.Text.Json.Nodes;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

/// <summary>
/// The injected authentication service supplies the Graph tokens; the class keeps no other
/// per-instance state.
/// </summary>
internal class EntraIdService(IAuthenticationService authenticationService)
{
    /// <summary>
    /// One handler is shared by every HttpClient this class creates, so connections are pooled
    /// across calls. It allows at most ten connections per server and replaces pooled connections
    /// after five minutes.
    /// </summary>
    private static readonly SocketsHttpHandler _handler = new()
    {
        MaxConnectionsPerServer = 10,
        PooledConnectionLifetime = TimeSpan.FromMinutes(5),
    };
    private const string _graphBaseUri = "https://graph.microsoft.com";
    private const string _appRoleId = "<app-role-id>";

    /// <summary>
    /// Resolves e-mail addresses to Entra ID object IDs using the Microsoft Graph API.
    /// Returns a list of (DisplayName, ObjectId) pairs, or an error message.
    /// </summary>
    public async Task<ResolveResult> ResolveObjectIdsByEmailAsync(CommandContext context, string[] emails, CancellationToken cancellationToken)
    {
        // One token is fetched per call and reused for every e-mail in the loop.
        var graphToken = await GetGraphTokenAsync(context, cancellationToken);
        using var http = CreateHttpClient(graphToken);
        var principals = new List<(string Name, Guid PrincipalId)>();

        foreach (var email in emails)
        {
            var filter = $"/v1.0/users?$filter=mail eq '{Uri.EscapeDataString(email.Replace("'", "''"))}'&$select=id,mail,displayName";
            using var response = await http.GetAsync(filter, cancellationToken);

            // The first failed lookup ends the whole call, and any principals already resolved are
            // dropped because Failure carries an empty list.
            if (!response.IsSuccessStatusCode)
            {
                var body = await response.Content.ReadAsStringAsync(cancellationToken);
                return ResolveResult.Failure($"Failed to look up user '{email}'. Status: {(int)response.StatusCode}. Response: {body}");
            }

            var result = await response.Content.ReadFromJsonAsync<JsonObject>(cancellationToken);
            var users = result?["value"]?.AsArray();

            // Each e-mail must match exactly one user: zero matches and two or more matches are
            // both reported as errors.
            if (users is null || users.Count == 0)
            {
                return ResolveResult.Failure($"No user found with e-mail '{email}'.");
            }

            if (users.Count > 1)
            {
                return ResolveResult.Failure($"Multiple users found with e-mail '{email}'.");
            }

            var user = users[0]!;
            var id = user["id"]?.GetValue<string>();
            // If Graph returns no display name, the e-mail address is used as the name instead.
            var displayName = user["displayName"]?.GetValue<string>() ?? email;

            // TryParse also returns false when id is null, so a missing id and a malformed id end
            // in the same error.
            if (!Guid.TryParse(id, out var principalId))
            {
                return ResolveResult.Failure($"Could not parse object ID for user '{email}'.");
            }

            // Principals keep the input order, and a repeated e-mail yields a repeated entry.
            principals.Add((displayName, principalId));
        }

        return ResolveResult.Success(principals);
    }

    /// <summary>
    /// Resolves Entra ID object IDs to their display names using the Microsoft Graph API.
    /// Returns a list of (DisplayName, ObjectId) pairs, or an error message.
    /// </summary>
    public async Task<ResolveResult> ResolveDisplayNamesByObjectIdAsync(CommandContext context, Guid[] objectIds, CancellationToken cancellationToken)
    {
        var graphToken = await GetGraphTokenAsync(context, cancellationToken);
        using var http = CreateHttpClient(graphToken);
        var principals = new List<(string Name, Guid PrincipalId)>();

        foreach (var objectId in objectIds)
        {
            // The directoryObjects endpoint resolves any directory object type, not only users.
            var requestUri = $"/v1.0/directoryObjects/{objectId}?$select=id,displayName";
            using var response = await http.GetAsync(requestUri, cancellationToken);

            if (!response.IsSuccessStatusCode)
            {
                var body = await response.Content.ReadAsStringAsync(cancellationToken);
                return ResolveResult.Failure($"Failed to look up object ID '{objectId}'. Status: {(int)response.StatusCode}. Response: {body}");
            }

            var result = await response.Content.ReadFromJsonAsync<JsonObject>(cancellationToken);
            // A missing display name falls back to the object ID's string form.
            var displayName = result?["displayName"]?.GetValue<string>() ?? objectId.ToString();

            // The caller's objectId is stored as given, not the id echoed in the response.
            principals.Add((displayName, objectId));
        }

        return ResolveResult.Success(principals);
    }

    /// <summary>
    /// Assigns an application role to an Entra ID object via the Microsoft Graph API.
    /// Returns (Success, ErrorMessage) where Success is true if the assignment was created or already existed.
    /// </summary>
    public async Task<(bool Success, string? ErrorMessage)> AssignAppRoleAsync(CommandContext context, Guid appObjectId, Guid principalObjectId, CancellationToken cancellationToken)
    {
        var graphToken = await GetGraphTokenAsync(context, cancellationToken);
        using var http = CreateHttpClient(graphToken);

        // resourceId repeats the service principal ID from the request path, and appRoleId is
        // always the fixed _appRoleId constant.
        var requestBody = new
        {
            principalId = principalObjectId,
            resourceId = appObjectId,
            appRoleId = _appRoleId,
        };

        using var response = await http.PostAsJsonAsync($"/v1.0/servicePrincipals/{appObjectId}/appRoleAssignedTo", requestBody, cancellationToken);

        // Only 201 Created counts as a new assignment; any other status goes on to the checks
        // below.
        if (response.StatusCode == System.Net.HttpStatusCode.Created)
        {
            return (true, null);
        }

        // The body is read once and used both for the duplicate-assignment check and for the error
        // message.
        var errorContent = await response.Content.ReadAsStringAsync(cancellationToken);

        // BadRequest with "Permission being assigned already exists on the object" means the assignment already exists - treat as success.
        if (response.StatusCode == System.Net.HttpStatusCode.BadRequest &&
            errorContent.Contains("Permission being assigned already exists on the object", StringComparison.OrdinalIgnoreCase))
        {
            return (true, null);
        }

        return (false, $"Status code: {(int)response.StatusCode}. Response: {errorContent}");
    }

    /// <summary>
    /// Requests the Graph ".default" scope for the context's instance metadata and account subject,
    /// and returns only the raw token string.
    /// </summary>
    private async Task<string> GetGraphTokenAsync(CommandContext context, CancellationToken cancellationToken)
    {
        var accessToken = await authenticationService.GetAccessTokenAsync(["https://graph.microsoft.com/.default"], context.Instance.Metadata, context.Account.Subject, cancellationToken);
        return accessToken.Token;
    }

    /// <summary>
    /// disposeHandler: false lets callers dispose the client in a using block without disposing the
    /// shared static handler. Relative request paths such as "/v1.0/users" resolve against the
    /// Graph base address.
    /// </summary>
    private static HttpClient CreateHttpClient(string bearerToken)
    {
        var http = new HttpClient(_handler, disposeHandler: false)
        {
            BaseAddress = new Uri(_graphBaseUri),
        };
        http.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", bearerToken);
        return http;
    }

    /// <summary>
    /// IsSuccess tells which of Principals and ErrorMessage is meaningful.
    /// </summary>
    public record ResolveResult(bool IsSuccess, List<(string Name, Guid PrincipalId)> Principals, string? ErrorMessage)
    {
        public static ResolveResult Success(List<(string Name, Guid PrincipalId)> principals)
            => new(true, principals, null);

        /// <summary>
        /// A failure carries an empty list rather than null, so callers can iterate Principals
        /// without a null check.
        /// </summary>
        public static ResolveResult Failure(string error)
            => new(false, [], error);
    }
}
