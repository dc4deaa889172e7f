/*
 * Logs users and service principals in against an instance's Entra ID settings and gets access
 * tokens, using a token cache in a "token-cache" directory next to the config file. Each call
 * builds a new EntraIdAuthorizationClient on that same directory, so the files on disk are the
 * only state that login, token requests and logout share. The login and token methods throw
 * UnexpectedEvvanoAuthException when the instance has no Entra ID metadata. Logout removes the
 * cache files and then the directory.
 */
using Zenbedex.System.CommandLine.Configuration;
using Evvano.IotPlatform.Cli.App.Accounts.Models;
using Evvano.IotPlatform.Cli.App.Exceptions;
using Evvano.IotPlatform.Cli.App.Instances.Models;

namespace Evvano.IotPlatform.Cli.App.Accounts;

using InstanceMetadata = Evvano.IotPlatform.Cli.App.Instances.Models.InstanceMetadata;

public class AuthenticationService : IAuthenticationService
{
    const string CacheDirectoryName = "token-cache";

    readonly DirectoryInfo _cacheDirectory;

    public AuthenticationService(ConfigManager configManager)
    {
        if (configManager is null)
        {
            throw new ArgumentNullException(nameof(configManager));
        }

        // The config file must be known and must have a parent directory, because the cache path
        // is built from that directory; otherwise construction fails.
        if (configManager.ConfigFile?.Directory?.FullName is not string configDirectory)
        {
            throw new ArgumentException("Config directory not set.");
        }

        // This only records the path; nothing is created on disk here.
        _cacheDirectory = new(Path.Combine(configDirectory, CacheDirectoryName));
    }


    public async Task<SubjectInfo> LoginAsUserAsync(InstanceMetadata instance, CancellationToken cancellationToken)
    {
        // The pattern match rejects a null EntraId, so only Entra ID instances can log in.
        if (instance.EntraId is InstanceMetadata.EntraIdMetadata entraId)
        {
            var entraIdClient = new EntraIdAuthorizationClient(_cacheDirectory);
            var accountInfo = await entraIdClient.LoginAsUserAsync(entraId, cancellationToken);
            return accountInfo;
        }
        else
        {
            throw new UnexpectedEvvanoAuthException("No identity provider available.");
        }
    }

    /// <summary>
    /// clientId and clientSecret may be null and are passed on unchanged to the Entra ID client.
    /// </summary>
    public async Task<AzureServicePrincipalnfo> LoginAsAzureServicePrincipal(InstanceMetadata instance, string? clientId, string? clientSecret, CancellationToken cancellationToken)
    {
        if (instance.EntraId == null)
        {
            throw new UnexpectedEvvanoAuthException("Azure AD is required for service principal login");
        }

        var entraIdClient = new EntraIdAuthorizationClient(_cacheDirectory);
        var accountInfo = await entraIdClient.LoginAsServicePrincipalAsync(instance.EntraId, clientId, clientSecret, cancellationToken);
        return accountInfo;
    }

    public async Task<CliAccessToken> GetAccessTokenAsync(string[] scopes, InstanceMetadata instance, SubjectInfo subject, CancellationToken cancellationToken)
    {
        if (instance.EntraId is InstanceMetadata.EntraIdMetadata entraId)
        {
            var entraIdClient = new EntraIdAuthorizationClient(_cacheDirectory);
            var accountInfo = await entraIdClient.GetAccessTokenAsync(scopes, entraId, subject, cancellationToken);
            return accountInfo;
        }
        else
        {
            throw new UnexpectedEvvanoAuthException("No identity provider available.");
        }
    }

    public void Logout()
    {
        if (_cacheDirectory.Exists)
        {
            // Only the files directly in the directory are deleted first, because the
            // parameterless DirectoryInfo.Delete removes only an empty directory.
            foreach (var file in _cacheDirectory.EnumerateFiles())
            {
                file.Delete();
            }

            _cacheDirectory.Delete();
        }
    }
}
