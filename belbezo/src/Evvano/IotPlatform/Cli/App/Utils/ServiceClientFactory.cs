/*
 * Creates clients for platform services, each signed in for the instance and account held in a
 * command context. Every create method first gets an access token through GetTokenAsync, using a
 * service id as the key for the scope. It wraps that one token in a ConstantTokenProvider and
 * builds the client against the instance URI. The workspace variants then narrow the client to
 * context.WorkspaceId, so they need a CommandContextWithWorkspace.
 */
using Evvano.IotPlatform.Cli.App.Accounts;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Zenbedex.DataPlatform.DeviceManagement.Sdk;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning;
using Evvano.IotPlatform.Iam.Sdk;
using Evvano.IotPlatform.IngressManagement.Sdk;
using Evvano.IotPlatform.WorkspaceManagement.Sdk;
using Evvano.ServiceSdk.Auth;

namespace Evvano.IotPlatform.Cli.App.Utils;

public class ServiceClientFactory : IServiceClientFactory
{
    private readonly IAuthenticationService _authenticationService;

    public ServiceClientFactory(IAuthenticationService authenticationService)
    {
        _authenticationService = authenticationService;
    }

    public async Task<WorkspaceManagementClient> CreateWorkspaceManagementAsync(CommandContext context, CancellationToken cancellationToken)
    {
        var token = await GetTokenAsync(context, "workspace-management", cancellationToken);
        var credentials = new ConstantTokenProvider(token);
        // Only the workspace management client gets custom retry settings. Each attempt may take
        // up to one minute and a total cap of four minutes applies. With 3 retries, the first
        // attempt plus 3 retries at one minute each already reach the four-minute cap before any
        // delay between retries.
        var clientOptions = new Evvano.ServiceSdk.PlatformClientOptions()
        {
            RetryPolicyOptions = Evvano.ServiceSdk.RetryPolicyOptions.Default with
            {
                SingleRetryTimeout = TimeSpan.FromMinutes(1),
                TotalTimeout = TimeSpan.FromMinutes(4),
                MedianFirstRetryDelay = TimeSpan.FromSeconds(1),
                RetryCount = 3,
            },
        };
        var client = new WorkspaceManagementClient(context.Instance.Metadata.InstanceUri, credentials, clientOptions);

        return client;
    }

    public async Task<WorkspaceManagementClientInternal> CreateWorkspaceManagementInternalAsync(CommandContext context, CancellationToken cancellationToken)
    {
        var token = await GetTokenAsync(context, "workspace-management", cancellationToken);
        var credentials = new ConstantTokenProvider(token);
        // Null options are passed here, so this internal client does not get the retry settings
        // used in CreateWorkspaceManagementAsync.
        var client = new WorkspaceManagementClientInternal(context.Instance.Metadata.InstanceUri, credentials, null);

        return client;
    }

    public async Task<IngressManagementClientForWorkspace> CreateIngressManagementAsync(CommandContextWithWorkspace context, CancellationToken cancellationToken)
    {
        // Both ingress clients, the public one and the internal one, use the scope key
        // "ingress-management-v2" rather than a plain "ingress-management".
        var token = await GetTokenAsync(context, "ingress-management-v2", cancellationToken);
        var credentials = new ConstantTokenProvider(token);
        var client = new IngressManagementClient(context.Instance.Metadata.InstanceUri, credentials);
        // The returned client is already bound to the context's workspace, so callers never pass
        // the workspace id again.
        var workspaceClient = client.GetWorkspaceClient(context.WorkspaceId);

        return workspaceClient;
    }

    public async Task<IngressManagementClientInternal> CreateIngressManagementInternalAsync(CommandContext context, CancellationToken cancellationToken)
    {
        var token = await GetTokenAsync(context, "ingress-management-v2", cancellationToken);
        var credentials = new ConstantTokenProvider(token);
        var client = new IngressManagementClientInternal(context.Instance.Metadata.InstanceUri, credentials);

        return client;
    }

    public async Task<IamClient> CreateIamClient(CommandContext context, CancellationToken cancellationToken)
    {
        var token = await GetTokenAsync(context, "iam", cancellationToken);
        var credentials = new ConstantTokenProvider(token);
        var client = new IamClient(context.Instance.Metadata.InstanceUri, credentials);
        return client;
    }

    public async Task<DeviceProvisioningClientForWorkspace> CreateDeviceProvisioningAsync(CommandContextWithWorkspace context, CancellationToken cancellationToken)
    {
        var token = await GetTokenAsync(context, "device-provisioning", cancellationToken);
        // This method uses the token provider type from the Zenbedex SDK namespace, fully named.
        // The other methods use the unqualified ConstantTokenProvider.
        var credentials = new Zenbedex.DataPlatform.Sdk.Core.TokenProviders.ConstantTokenProvider(token);
        var client = new DeviceProvisioningClient(context.Instance.Metadata.InstanceUri, credentials);
        var workspaceClient = client.GetWorkspaceClient(context.WorkspaceId);

        return workspaceClient;
    }

    public async Task<DeviceManagementClientForWorkspace> CreateDeviceManagementAsync(CommandContextWithWorkspace context, CancellationToken cancellationToken)
    {
        var token = await GetTokenAsync(context, "device-management", cancellationToken);
        var credentials = new ConstantTokenProvider(token);
        var client = new DeviceManagementClient(context.Instance.Metadata.InstanceUri, credentials);
        var workspaceClient = client.GetWorkspaceClient(context.WorkspaceId);

        return workspaceClient;
    }

    /// <summary>
    /// Looks up the API scope for the service id and account in the instance metadata. If the
    /// lookup gives null, the token is requested with an empty scope list instead of failing. Only
    /// the token string is returned, and the rest of the access token result is dropped. For
    /// example, "iam" with a scope found gives a one-element scope array.
    /// </summary>
    private async Task<string> GetTokenAsync(CommandContext context, string serviceId, CancellationToken cancellationToken)
    {
        var instance = context.Instance;
        var account = context.Account;
        var scope = instance.Metadata.GetApiScope(serviceId, account);
        var scopes = scope is not null ? new string[] { scope } : [];
        var accessToken = await _authenticationService.GetAccessTokenAsync(scopes, instance.Metadata, account.Subject, cancellationToken);
        return accessToken.Token;
    }
}
