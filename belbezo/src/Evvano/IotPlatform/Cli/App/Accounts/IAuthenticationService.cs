/*
 * Declares how the CLI authenticates against an instance. A service principal logs in with a
 * client ID and secret, and a user logs in without credentials arguments. Access tokens for given
 * scopes take the instance metadata together with a SubjectInfo.
 */
using Evvano.IotPlatform.Cli.App.Accounts.Models;
using Evvano.IotPlatform.Cli.App.Instances.Models;

namespace Evvano.IotPlatform.Cli.App.Accounts;

using InstanceMetadata = Evvano.IotPlatform.Cli.App.Instances.Models.InstanceMetadata;

public interface IAuthenticationService
{
    Task<AzureServicePrincipalnfo> LoginAsAzureServicePrincipal(InstanceMetadata instanceMetadata, string clientId, string clientSecret, CancellationToken cancellationToken);

    Task<SubjectInfo> LoginAsUserAsync(InstanceMetadata instance, CancellationToken cancellationToken);

    Task<CliAccessToken> GetAccessTokenAsync(string[] scopes, InstanceMetadata instanceMetadata, SubjectInfo subject, CancellationToken cancellationToken);

    void Logout();
}
