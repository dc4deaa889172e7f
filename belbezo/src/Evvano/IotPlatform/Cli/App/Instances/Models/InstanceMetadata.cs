/*
 * Holds an instance's URI and Entra ID settings and derives API scope strings from them.
 * GetApiScope picks the scope builder from the runtime type of the account's subject.
 */
using Evvano.IotPlatform.Cli.App.Accounts.Models;

namespace Evvano.IotPlatform.Cli.App.Instances.Models;

public class InstanceMetadata
{
    public required Uri InstanceUri { get; init; }

    public required EntraIdMetadata EntraId { get; init; }

    public class EntraIdMetadata
    {
        public required string CliClientId { get; init; }

        public required string TenantId { get; init; }

        public required Uri BaseIdUri { get; init; }

        public required string PlatformAppObjectId { get; init; }

        public string GetApiScopeForService(string? serviceId = null)
            => GetApiScopeForUser(serviceId);

        public string GetApiScopeForUser(string? serviceId = null)
        {
            serviceId ??= "instance-metadata";
            var host = BaseIdUri.Host.TrimEnd('/');
            return $"https://{serviceId}.{host}/All";
        }
    }

    public string GetApiScope(string serviceId, Account account)
        => GetApiScopeForEntraId(account.Subject, serviceId);

    private string GetApiScopeForEntraId(SubjectInfo account, string serviceId)
    {
        if (EntraId == null)
        {
            throw new InvalidOperationException("Azure AD is not configured.");
        }

        // User and service principal subjects map to the same scope rule; any other SubjectInfo
        // subtype throws.
        var apiScope = account switch
        {
            AzureUserInfo => EntraId.GetApiScopeForUser(serviceId),
            AzureServicePrincipalnfo => EntraId.GetApiScopeForService(serviceId),
            _ => throw new InvalidOperationException($"Unexpected account kind: {account.GetType()}.")
        };
        return apiScope;
    }
}
