/*
 * Exercises SDK clients against the platform that PlatformFixture hosts, building each client as a
 * caller would from a base URI, a token provider and options. Every test makes its own subject
 * with Guid.NewGuid and most make a fresh workspace, so tests sharing the class fixture keep
 * separate data. User wraps a token signed for the subject. Provisioning and RegisterDeviceAsync
 * go through the separate DeviceProvisioning SDK, which has its own options and token provider
 * types. The tests cover instance metadata, workspace listing, ingress registration, the partition
 * mapping lifecycle, upload credentials, snapshot ETags, device management calls, and the scope
 * requested by the Azure token provider.
 */
using System.Net;
using System.Text.Json;
using Azure.Core;
using Belbezo.Tests.Stubs;
using Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;
using Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;
using Evvano.IotPlatform.IngressManagement.Sdk;
using Evvano.IotPlatform.InstanceMetadata.Sdk;
using Evvano.IotPlatform.WorkspaceManagement.Sdk;
using Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;
using Evvano.ServiceSdk;
using Evvano.ServiceSdk.Auth;
using Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations.Commands;
using Zenbedex.DataPlatform.DeviceManagement.Sdk;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Commands;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens.Commands;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning;
using CoreOptions = Zenbedex.DataPlatform.Sdk.Core.PlatformClientOptions;
using CoreTokenProvider = Zenbedex.DataPlatform.Sdk.Core.TokenProviders.ConstantTokenProvider;
using AzureTokenProvider = Zenbedex.DataPlatform.Sdk.Core.TokenProviders.AzureTokenProvider;

namespace Belbezo.Tests.Sdk;

/// <summary>
/// The SDK calls the program doesn't make work against the platform stand-in, through the clients
/// as a caller builds them.
/// </summary>
public class SdkCallsTests(PlatformFixture platform) : IClassFixture<PlatformFixture>
{
    /// <summary>
    /// AllowNoTls is needed because the fixture listens on plain http on loopback; one options
    /// object is reused by every client here.
    /// </summary>
    private static readonly PlatformClientOptions _options = new() { AllowNoTls = true };

    private static ConstantTokenProvider User(Guid subject) => new(PlatformFixture.Token(subject));

    /// <summary>
    /// The subject creates the workspace, named "ws", and the new workspace's ID is returned.
    /// </summary>
    private async Task<Guid> NewWorkspaceAsync(Guid subject)
        => (await new WorkspaceManagementClient(platform.BaseUri, User(subject), _options).CreateWorkspaceAsync(new CreateWorkspaceOptions("ws"))).Value.WorkspaceId;

    /// <summary>
    /// This SDK takes its own options type, so AllowNoTls is set again here. GetWorkspaceClient
    /// binds later calls to one workspace.
    /// </summary>
    private DeviceProvisioningClientForWorkspace Provisioning(Zenbedex.DataPlatform.Sdk.Core.ITokenProvider tokens, Guid workspaceId)
        => new DeviceProvisioningClient(platform.BaseUri, tokens, new CoreOptions { AllowNoTls = true }).GetWorkspaceClient(workspaceId);

    /// <summary>
    /// Creating a registration token for the device ID gives the platform the device that the later
    /// device calls read and address.
    /// </summary>
    private Task RegisterDeviceAsync(Guid subject, Guid workspaceId, string deviceId)
        => Provisioning(new CoreTokenProvider(PlatformFixture.Token(subject)), workspaceId).CreateRegistrationTokenAsync(new RegistrationTokenCreateCommand { DeviceId = deviceId, AllowOnBehalfOfRegistration = false });

    [Fact]
    public async Task Full_metadata_names_the_instance_tenant_and_client_id()
    {
        var metadata = (await new InstanceMetadataClient(platform.BaseUri, User(Guid.NewGuid()), _options).GetInstanceMetadataAsync()).Value;

        // The metadata must report these two IDs. With ?., a missing EntraId section yields (null,
        // null) and fails the comparison instead of throwing.
        Assert.Equal(("5b0f3c1e-7d2a-4e8b-9c61-0a4f2d8e7b13", "c7e2a9d4-1f3b-4a6c-8e05-92b7d1f4a6e8"), (metadata.IdentityProviders.EntraId?.TenantId, metadata.IdentityProviders.EntraId?.CliClientId));
    }

    [Fact]
    public async Task All_workspaces_are_listed()
    {
        var subject = Guid.NewGuid();
        var created = await NewWorkspaceAsync(subject);

        var all = (await new WorkspaceManagementClientInternal(platform.BaseUri, User(subject), _options).ListAllWorkspacesAsync()).Value;

        // Contains, not equality, because other tests on the shared fixture add workspaces too.
        Assert.Contains(created, all.Select(w => w.WorkspaceId));
    }

    [Fact]
    public async Task Workspace_registration_and_device_info_are_read()
    {
        var subject = Guid.NewGuid();
        var workspaceId = await NewWorkspaceAsync(subject);
        await RegisterDeviceAsync(subject, workspaceId, "pump-3");
        var ingress = new IngressManagementClient(platform.BaseUri, User(subject), _options);
        var internalClient = new IngressManagementClientInternal(platform.BaseUri, User(subject), _options);

        Assert.Equal(workspaceId, (await ingress.GetWorkspaceRegistrationAsync(workspaceId)).Value.Id);
        // Registrations come back as strings, so the GUID is compared in its default lowercase
        // hyphenated form.
        Assert.Contains(workspaceId.ToString(), (await internalClient.ListWorkspaceRegistrationsAsync()).Value);
        Assert.NotNull((await internalClient.GetDeviceInfoAsync(workspaceId, "pump-3")).Value);
    }

    [Fact]
    public async Task Partition_mapping_is_read_applied_and_drained()
    {
        var subject = Guid.NewGuid();
        // The new workspace's ID doubles as the resource group ID for the mapping calls.
        var resourceGroup = (await NewWorkspaceAsync(subject)).ToString();
        var client = new IngressManagementClientInternal(platform.BaseUri, User(subject), _options);

        // Each Single below throws unless there is exactly one mapping, resource and partition, so
        // those counts are asserted too.
        var publisher = (await client.GetResourceMappingForPublisherAsync("ingress", resourceGroup)).Value!;
        var (group, resources) = publisher.TargetPartitionMappings.Single();
        var locator = resources.Single().Partitions.Single();
        // Reporting the publisher's mapping version as applied comes before the consumer read,
        // which then sees the partition as Processing.
        var applied = await client.ResourceGroupMappingAppliedAsync(group, resourceGroup, new ResourceGroupMappingAppliedCommand { PartitionLocator = locator, AppliedResourceGroupMappingVersion = publisher.ResourceGroupMappingVersion });
        var consumer = (await client.GetResourceMappingForConsumerAsync(group)).Value!;
        var partition = consumer.Partitions.Single();
        // The context pairs the consumer partition's ResourceId with the publisher's mapping
        // version.
        var context = new ConsumedResourceContext { ResourceGroupId = resourceGroup, ResourceId = partition.ResourceContext!.ResourceId, ResourceMappingVersion = publisher.ResourceGroupMappingVersion };
        var drained = await client.PartitionDrainedAsync(group, new PartitionDrainedCommand { Locator = locator, LastSequenceNumber = 42, ResourceContext = context });

        Assert.Equal((HttpStatusCode.OK, HttpStatusCode.OK), (applied.StatusCode, drained.StatusCode));
        Assert.Equal((resourceGroup, locator, PartitionState.Processing), (consumer.ConsumedResourceGroupId, partition.Locator, partition.State));
        // The sequence number 42 sent with the drain is what a fresh consumer read returns.
        Assert.Equal(42, (await client.GetResourceMappingForConsumerAsync(group)).Value!.Partitions.Single().LastSequenceNumber);
    }

    [Fact]
    public async Task File_upload_credentials_are_given_for_each_file_asked_for()
    {
        var subject = Guid.NewGuid();
        var workspaceId = await NewWorkspaceAsync(subject);

        var credentials = (await new IngressManagementClientInternal(platform.BaseUri, User(subject), _options).GenerateFileUploadCredentials(workspaceId, 3)).Value;

        Assert.Equal(3, credentials.Count());
    }

    [Fact]
    public async Task Snapshot_is_returned_only_when_newer_than_the_etag()
    {
        var subject = Guid.NewGuid();
        var workspaceId = await NewWorkspaceAsync(subject);
        var client = new IngressManagementClientInternal(platform.BaseUri, User(subject), _options);
        // The ETag of the current snapshot is the baseline for both conditional reads.
        var etag = (await client.GetWorkspaceSnapshotAsync(workspaceId)).ETag!;

        // With an unchanged ETag the call gets NotModified, no body, and the same ETag back.
        var unchanged = await client.GetWorkspaceSnapshotIfNewerAsync(workspaceId, etag);
        // NoStorage = true is the single storage option the group needs; adding the group changes
        // the snapshot.
        await new IngressManagementClient(platform.BaseUri, User(subject), _options).CreateOrUpdateStreamGroupAsync(workspaceId, "line-2", new StreamGroupCommand { Properties = new() { Storage = new() { NoStorage = true } } });
        var newer = await client.GetWorkspaceSnapshotIfNewerAsync(workspaceId, etag);

        Assert.Equal((HttpStatusCode.NotModified, null, etag), (unchanged.StatusCode, unchanged.Value, unchanged.ETag));
        Assert.Contains(newer.Value!.StreamGroups, g => g.Name == "line-2");
        Assert.NotEqual(etag, newer.ETag);
    }

    [Fact]
    public async Task Fleet_configuration_c2d_message_and_desired_properties_reach_the_device()
    {
        var subject = Guid.NewGuid();
        var workspaceId = await NewWorkspaceAsync(subject);
        await RegisterDeviceAsync(subject, workspaceId, "pump-5");
        var devices = new DeviceManagementClient(platform.BaseUri, User(subject), _options);
        var workspace = devices.GetWorkspaceClient(workspaceId);
        // Targets devices tagged line '2' and sets desired property "rate" to 5, serialized as a
        // JsonElement.
        var command = new ConfigurationCreateOrUpdateCommandSystemTextJson { TargetCondition = "tags.line='2'", DesiredPropertyPath = "rate", DesiredProperty = JsonSerializer.SerializeToElement(5) };

        var created = await devices.CreateOrUpdateFleetConfigurationAsync(workspaceId, "rates", command);
        // The update sends only Priority 3 but keeps the path "rate", and ContentVersion goes from
        // 1 to 2.
        var updated = (await workspace.CreateOrUpdateFleetConfigurationAsync("rates", new() { Priority = 3 })).Value;
        // The message body is a raw stream; the account-level and workspace-scoped forms both
        // expect Accepted.
        var sent = await devices.SendC2DMessageAsync(workspaceId, "pump-5", new MemoryStream("hello"u8.ToArray()));
        var sentForWorkspace = await workspace.SendC2DMessageAsync("pump-5", new MemoryStream("again"u8.ToArray()));
        var desired = (await devices.PatchDesiredPropertiesAsync(workspaceId, "pump-5", new Dictionary<string, object> { ["rate"] = 7 })).Value;
        var desiredForWorkspace = (await workspace.PatchDesiredPropertiesAsync("pump-5", new Dictionary<string, object?> { ["rate"] = 8 })).Value;

        Assert.Equal((HttpStatusCode.Created, 1L), (created.StatusCode, created.Value.ContentVersion));
        Assert.Equal((3, "rate", 2L), (updated.Priority, updated.DesiredPropertyPath, updated.ContentVersion));
        Assert.Equal((HttpStatusCode.Accepted, HttpStatusCode.Accepted), (sent.StatusCode, sentForWorkspace.StatusCode));
        // The check relies on compact JSON with no space after the colon.
        Assert.Contains("\"rate\":7", desired.ToString());
        Assert.Contains("\"rate\":8", desiredForWorkspace.ToString());
    }

    /// <summary>
    /// Records every scope it is asked for and returns the given token with a one-hour expiry; the
    /// async path goes through GetToken, so both paths record.
    /// </summary>
    private sealed class CountingCredential(string token) : TokenCredential
    {
        public List<string> Scopes { get; } = [];

        public override AccessToken GetToken(TokenRequestContext requestContext, CancellationToken cancellationToken)
        {
            Scopes.AddRange(requestContext.Scopes);
            return new AccessToken(token, DateTimeOffset.UtcNow.AddHours(1));
        }

        public override ValueTask<AccessToken> GetTokenAsync(TokenRequestContext requestContext, CancellationToken cancellationToken)
            => ValueTask.FromResult(GetToken(requestContext, cancellationToken));
    }

    [Fact]
    public async Task Azure_token_provider_asks_the_credential_for_the_host_scope()
    {
        var subject = Guid.NewGuid();
        var workspaceId = await NewWorkspaceAsync(subject);
        var credential = new CountingCredential(PlatformFixture.Token(subject));
        var dps = Provisioning(new AzureTokenProvider(credential), workspaceId);

        // "Allowed" and "DeviceAllow" are V2 mode spellings.
        await dps.CreateProvisioningTokenAsync(new ProvisioningTokenCreateCommand { RegistrationTokenLifetimeOverrideMode = "Allowed", DeviceIdOverrideMode = "DeviceAllow" });

        // The workspace is new, so the one token just created is the only one listed.
        Assert.Single((await dps.ListProvisioningTokensAsync()).Value);
        // Distinct merges repeat requests, one per call. The scope uses https and the host's
        // /.default even though the base URI is http.
        Assert.Equal([$"https://{platform.BaseUri.Host}/.default"], credential.Scopes.Distinct());
    }
}
