/*
 * Builds the display record for one instance from its domain model. It maps the instance's
 * accounts, formats the current workspace and copies the Entra ID tenant when metadata has one.
 */
using Evvano.IotPlatform.Cli.App.Instances.Models;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances.Views;

using InstanceMetadata = Evvano.IotPlatform.Cli.App.Instances.Models.InstanceMetadata;

internal record InstanceView(
    string InstanceLabel,
    bool IsDefault,
    Uri InstanceUri,
    IEnumerable<AccountView> Accounts,
    string CurrentWorkspace,
    InstanceView.EntraIdView? EntraId)
{
    public static InstanceView FromDomainModel(Instance instance, string workspaceName)
    {
        var accounts = instance.Accounts.Select(AccountView.FromDomainModel);
        // With no current workspace the text is "No workspace selected". Otherwise a workspace
        // named "dev" with id ws1 shows as "dev (ws1)", where the name comes from the caller.
        var currentWorkspace = instance.CurrentWorkspace is null
            ? "No workspace selected"
            : $"{workspaceName} ({instance.CurrentWorkspace})";
        var entraId = InstanceView.EntraIdView.FromDomainModel(instance.Metadata.EntraId);
        return new InstanceView(instance.InstanceLabel, instance.IsDefault, instance.Metadata.InstanceUri, accounts, currentWorkspace, entraId);
    }

    public record EntraIdView(string TenantId)
    {
        public static EntraIdView? FromDomainModel(InstanceMetadata.EntraIdMetadata? metadata)
        {
            // Missing Entra ID metadata gives a null view instead of an empty tenant id.
            return metadata is null ? null : new EntraIdView(metadata.TenantId);
        }
    }
}
