/*
 * Signs in to Entra ID through MSAL, either interactively as a user or with client credentials as
 * a service principal, and later hands out access tokens for the signed-in subject. Each call
 * builds a fresh public or confidential client and registers a token cache file under the given
 * directory, named after the client id, so tokens carry over between runs. User sign-in reads the
 * profile from the account's claims for the instance's tenant, while service principal sign-in
 * reads the object id from the access token itself. GetAccessTokenAsync picks the client kind from
 * the stored account record and finds the cached account by subject id before requesting a token.
 */
using System.Buffers.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensions.Msal;
using Evvano.IotPlatform.Cli.App.Accounts.Models;
using Evvano.IotPlatform.Cli.App.Exceptions;
using static Evvano.IotPlatform.Cli.App.Instances.Models.InstanceMetadata;

namespace Evvano.IotPlatform.Cli.App.Accounts;

/// <summary>
/// The cache directory is the only instance state, and every client created here gets its cache
/// file placed inside it.
/// </summary>
public class EntraIdAuthorizationClient(DirectoryInfo cacheDirectory)
{
    private readonly DirectoryInfo _cacheDirectory = cacheDirectory;

    /// <summary>
    /// Joined with a client id in SetCacheAsync; client id "abc" gives cache name
    /// "token-cache_abc", so each client id gets its own cache file.
    /// </summary>
    public const string DefaultCacheNamePrexix = "token-cache";

    private const string _redirectUri = "http://localhost";

    /// <summary>
    /// Shared by every interactive login and never changed; it sets the text and redirect the
    /// system browser shows once sign-in completes.
    /// </summary>
    private static readonly SystemWebViewOptions _systemWebViewOptions = new()
    {
        HtmlMessageSuccess = "You have been successfully logged in.",
        BrowserRedirectSuccess = new Uri("https://docs.iot-platform.example/cli/reference/tool")
    };

    /// <summary>
    /// MSAL's UI-required failures are turned into the CLI's own exceptions: first by message text,
    /// then by classification, and any other case becomes a generic unexpected error.
    /// </summary>
    public async Task<AzureUserInfo> LoginAsUserAsync(EntraIdMetadata azureAd, CancellationToken cancellationToken)
    {
        var client = await CreatePublicClientAsync(azureAd);

        try
        {
            var result = await client
                .AcquireTokenInteractive([azureAd.GetApiScopeForUser()])
                .WithSystemWebViewOptions(_systemWebViewOptions)
                .ExecuteAsync(cancellationToken);

            return ToUserMetadata(azureAd, result.Account);
        }
        catch (MsalUiRequiredException e)
        {
            // The message check runs first, so a message holding the Errors code becomes a
            // session-expired error even when its classification is AcquireTokenSilentFailed.
            if (e.Message.Contains(Errors.RefreshTokenExpired))
            {
                throw new SessionExpiredEvvanoAuthException();
            }

            if (e.Classification == UiRequiredExceptionClassification.AcquireTokenSilentFailed)
            {
                throw new AccountNotFoundEvvanoAuthException();
            }

            throw new UnexpectedEvvanoAuthException(e.Message);
        }
    }

    /// <summary>
    /// WithForceRefresh skips any cached app token, so every login checks the given id and secret
    /// against the identity provider.
    /// </summary>
    public async Task<AzureServicePrincipalnfo> LoginAsServicePrincipalAsync(EntraIdMetadata azureAd, string clientId, string clientSecret, CancellationToken cancellationToken)
    {
        var client = await CreateConfidentialClientAsync(azureAd, clientId, clientSecret);

        var result = await client
            .AcquireTokenForClient([azureAd.GetApiScopeForService()])
            .WithForceRefresh(true)
            .ExecuteAsync(cancellationToken);

        // The plain secret is wrapped for the returned record; GetAccessTokenAsync unwraps it
        // again with GetDecryptedValue to rebuild the client.
        var clientSecretObfuscated = ClientSecret.FromDecryptedValue(clientSecret);

        // Client credentials give no id token (UniqueId is null), so the object id is the oid claim of the access token.
        using var accessToken = JsonDocument.Parse(Base64Url.DecodeFromChars(result.AccessToken.Split('.')[1]));
        // A JWT splits on '.' into header, payload and signature, so index 1 is the base64url
        // payload that holds the claims.
        var accountId = accessToken.RootElement.GetProperty("oid").GetGuid();

        return new AzureServicePrincipalnfo(clientId, accountId, clientSecretObfuscated);
    }

    public async Task<CliAccessToken> GetAccessTokenAsync(
        string[] scopes,
        EntraIdMetadata idp,
        SubjectInfo account,
        CancellationToken cancellationToken)
    {
        IClientApplicationBase client;

        // The runtime type of the record decides the client: user records use the instance's CLI
        // client id, and service principal records use their own id and secret.
        if (account is AzureUserInfo)
        {
            client = await CreatePublicClientAsync(idp);
        }
        else if (account is AzureServicePrincipalnfo acc)
        {
            string clientSecret = acc.ClientSecret.GetDecryptedValue();
            string clientId = acc.ClientId;

            client = await CreateConfidentialClientAsync(idp, clientId, clientSecret);
        }
        else
        {
            // Any other SubjectInfo subtype cannot be mapped to a client, so it fails here before
            // any cache access.
            throw new UnexpectedEvvanoAuthException($"Unsupported account type: {account.GetType()}");
        }

        // Null when no cached account for this tenant has the record's subject id.
        var cachedAccount = await FindAccountAsync(client, idp, account);

        var tokenSilentBuilder = client.AcquireTokenSilent(
            scopes,
            cachedAccount);

        // A service principal has no account in the cache: its tokens come from the client credentials flow.
        var tokenResult = client is IConfidentialClientApplication confidentialClient
            ? await confidentialClient.AcquireTokenForClient(scopes).ExecuteAsync(cancellationToken)
            : await tokenSilentBuilder.ExecuteAsync(cancellationToken);

        var accessTokenValue = tokenResult.AccessToken;
        // An empty or whitespace token is treated as a failure, and the correlation id is kept in
        // the message for tracing the request.
        if (string.IsNullOrWhiteSpace(accessTokenValue))
        {
            throw new UnexpectedEvvanoAuthException($"No access token could be resolved (request correlation id: {tokenResult.CorrelationId}).");
        }

        return new CliAccessToken(accessTokenValue);
    }

    /// <summary>
    /// The user cache is keyed by CliClientId, so every user of one instance shares a single file,
    /// and FindAccountAsync tells them apart.
    /// </summary>
    private async Task<IPublicClientApplication> CreatePublicClientAsync(EntraIdMetadata idp)
    {
        var options = new PublicClientApplicationOptions
        {
            ClientId = idp.CliClientId,
        };

        var client = PublicClientApplicationBuilder
            .CreateWithApplicationOptions(options)
            .WithRedirectUri(_redirectUri)
            .WithTenantId(idp.TenantId)
            .Build();

        await SetCacheAsync(client.UserTokenCache, idp.CliClientId);

        return client;
    }

    /// <summary>
    /// The app token cache is keyed by the service principal's own client id, so each principal
    /// keeps a separate file.
    /// </summary>
    private async Task<IConfidentialClientApplication> CreateConfidentialClientAsync(EntraIdMetadata idp, string clientId, string clientSecret)
    {
        var options = new ConfidentialClientApplicationOptions
        {
            ClientId = clientId,
            ClientSecret = clientSecret
        };

        var client = ConfidentialClientApplicationBuilder
            .CreateWithApplicationOptions(options)
            .WithTenantId(idp.TenantId)
            .Build();

        await SetCacheAsync(client.AppTokenCache, clientId);

        return client;
    }

    /// <summary>
    /// SingleOrDefault throws if more than one profile has the tenant id. Name may be null, but oid
    /// and preferred_username are required, and Guid.Parse throws on an oid that is not a GUID.
    /// </summary>
    private static AzureUserInfo ToUserMetadata(EntraIdMetadata provider, IAccount account)
    {
        var tenantId = provider.TenantId;
        var claims = account.GetTenantProfiles().SingleOrDefault(p => p.TenantId == tenantId)?.ClaimsPrincipal;

        if (claims is null)
        {
            throw new UnexpectedEvvanoAuthException($"Profile for account '{account.HomeAccountId.Identifier}' is null.");
        }

        var name = claims.FindFirst("name")?.Value;

        var objectIdStr = claims.FindFirst("oid")?.Value;
        if (objectIdStr is null)
        {
            throw new UnexpectedEvvanoAuthException($"Object Id not available for user {name}.");
        }

        var objectId = Guid.Parse(objectIdStr);

        var email = claims.FindFirst("preferred_username")?.Value;

        if (string.IsNullOrWhiteSpace(email))
        {
            throw new UnexpectedEvvanoAuthException($"Email for account '{account.HomeAccountId.Identifier}' is null or whitespace.");
        }

        return new AzureUserInfo(email, name, objectId);
    }

    /// <summary>
    /// Accounts are scanned in cache order and the first one whose converted SubjectId equals the
    /// record's is returned. A matching-tenant account that lacks oid or email makes the whole
    /// lookup throw instead of being skipped.
    /// </summary>
    private static async Task<IAccount?> FindAccountAsync(
        IClientApplicationBase client,
        EntraIdMetadata idp,
        SubjectInfo accountMetadata)
    {
        var accounts = await client.GetAccountsAsync();
        foreach (var account in accounts)
        {
            // A cached account with no profile for this tenant (one of another instance) is not the
            // one sought, so the search goes on past it.
            if (account.GetTenantProfiles()?.Any(p => p.TenantId == idp.TenantId) is not true)
            {
                continue;
            }

            var accountInfo = ToUserMetadata(idp, account);
            if (accountInfo.SubjectId == accountMetadata.SubjectId)
            {
                return account;
            }
        }

        return null;
    }

    /// <summary>
    /// This has to run before the client is used, because the registered helper loads and saves the
    /// file whenever MSAL touches the cache. An unknown OS throws before any helper is created.
    /// </summary>
    private async Task SetCacheAsync(ITokenCache cache, string clientId)
    {
        var cacheName = $"{DefaultCacheNamePrexix}_{clientId}";

        StorageCreationProperties properties;
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            // When SecretsProtector.DisableProtection is set, Windows writes a plain file.
            // Otherwise it uses the builder's default protection.
            if (SecretsProtector.DisableProtection)
            {
                properties = new StorageCreationPropertiesBuilder(cacheName, _cacheDirectory.FullName)
                    .WithUnprotectedFile()
                    .Build();
            }
            else
            {
                properties = new StorageCreationPropertiesBuilder(cacheName, _cacheDirectory.FullName)
                    .Build();
            }
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            properties = new StorageCreationPropertiesBuilder(cacheName, _cacheDirectory.FullName)
                .WithLinuxUnprotectedFile()
                .Build();
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
        {
            properties = new StorageCreationPropertiesBuilder(cacheName, _cacheDirectory.FullName)
                .WithUnprotectedFile()
                .Build();

            // Pre-create the cache file with owner-only (0600) permissions.
            EnsureCacheFileWithOwnerOnlyPermissions(properties.CacheFilePath);
        }
        else
        {
            throw new PlatformNotSupportedException("Unsupported OS: '" + RuntimeInformation.OSDescription + "'");
        }

        var cacheHelper = await MsalCacheHelper.CreateAsync(properties);
        cacheHelper.RegisterCache(cache);
    }

    /// <summary>
    /// A missing file is created empty with CreateNew, along with its folders. Then any mode other
    /// than owner read and write is reset, so a file at 0644 becomes 0600.
    /// </summary>
    private static void EnsureCacheFileWithOwnerOnlyPermissions(string cacheFilePath)
    {
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
        {
            return;
        }

        if (!File.Exists(cacheFilePath))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(cacheFilePath)!);
            using var _ = new FileStream(cacheFilePath, FileMode.CreateNew, FileAccess.Write, FileShare.None);
        }

        if (File.GetUnixFileMode(cacheFilePath) != (UnixFileMode.UserRead | UnixFileMode.UserWrite))
        {
            File.SetUnixFileMode(cacheFilePath, UnixFileMode.UserRead | UnixFileMode.UserWrite);
        }
    }

    /// <summary>
    /// Holds error codes that are matched as substrings of MSAL exception messages in
    /// LoginAsUserAsync.
    /// </summary>
    private static class Errors
    {
        public const string RefreshTokenExpired = "AADB2C90080";
    }
}
