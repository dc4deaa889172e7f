using System.Net;
using System.Net.Http.Json;
using Evvano.IotPlatform.Iam.Protocols;
using Evvano.IotPlatform.Iam.Protocols.RoleAssignments;
using Evvano.IotPlatform.Iam.Sdk;
using Evvano.IotPlatform.IngressManagement.Protocols;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;
using Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;
using Evvano.IotPlatform.IngressManagement.Sdk;
using Evvano.IotPlatform.InstanceMetadata.Sdk;
using Evvano.IotPlatform.WorkspaceManagement.Protocols;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Sdk;
using Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;
using Evvano.ServiceSdk;
using Evvano.ServiceSdk.Auth;
using Zenbedex.DataPlatform.DeviceManagement.Sdk;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Commands;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens.Commands;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations;
using CoreOptions = Zenbedex.DataPlatform.Sdk.Core.PlatformClientOptions;
using CoreProblem = Zenbedex.DataPlatform.Sdk.Core.PlatformProblemDetailsException;
using CoreTokenProvider = Zenbedex.DataPlatform.Sdk.Core.TokenProviders.ConstantTokenProvider;

namespace Belbezo.Tests.Stubs;

/// <summary>
/// The stand-in answers the SDK clients as the platform would: what one creates can be read back,
/// listed and deleted, and a missing thing gives the problem type the program matches.
/// </summary>
public class PlatformStubTests(PlatformFixture platform) : IClassFixture<PlatformFixture>
{
    private static readonly PlatformClientOptions _options = new() { AllowNoTls = true };

    private ConstantTokenProvider User(Guid subject) => new(PlatformFixture.Token(subject));

    private async Task<Guid> NewWorkspaceAsync(Guid subject)
        => (await new WorkspaceManagementClient(platform.BaseUri, User(subject), _options).CreateWorkspaceAsync(new CreateWorkspaceOptions("ws"))).Value.WorkspaceId;

    [Fact]
    public async Task Metadata_is_public_and_names_the_entra_id_settings()
    {
        var metadata = (await new InstanceMetadataClient(platform.BaseUri, null, _options).GetInstanceMetadataPublicAsync()).Value;

        Assert.Equal("127.0.0.1", metadata.InstanceHostname);
        Assert.False(string.IsNullOrEmpty(metadata.IdentityProviders.EntraId?.CliClientId));
    }

    [Fact]
    public async Task Workspace_is_read_listed_and_deleted_per_user()
    {
        var subject = Guid.NewGuid();
        var client = new WorkspaceManagementClient(platform.BaseUri, User(subject), _options);
        var missing = await Assert.ThrowsAsync<PlatformProblemDetailsException>(() => client.GetUserDefaultWorkspaceAsync());
        Assert.Equal(WorkspaceManagementProblems.UserDefaultWorkspaceNotFound, missing.ProblemType);

        var created = (await client.CreateWorkspaceAsync(new CreateWorkspaceOptions("Plant 7"))).Value;

        Assert.Equal("Plant 7", (await client.GetWorkspaceAsync(created.WorkspaceId)).Value.DisplayName);
        Assert.Equal(created.WorkspaceId, (await client.GetUserDefaultWorkspaceAsync()).Value.WorkspaceId);
        Assert.Equal([created.WorkspaceId], (await client.ListMyWorkspacesAsync()).Value.Select(w => w.WorkspaceId));
        Assert.Empty((await new WorkspaceManagementClient(platform.BaseUri, User(Guid.NewGuid()), _options).ListMyWorkspacesAsync()).Value);

        await client.DeleteWorkspaceAsync(created.WorkspaceId);
        Assert.Empty((await client.ListMyWorkspacesAsync()).Value);
        Assert.Equal(WorkspaceStateChangeReason.WorkspaceDeletion, (await client.GetWorkspaceAsync(created.WorkspaceId)).Value.StateChangeReason);
        var gone = await Assert.ThrowsAsync<PlatformProblemDetailsException>(() => client.GetWorkspaceAsync(Guid.NewGuid()));
        Assert.Equal(WorkspaceManagementProblems.WorkspaceNotFound, gone.ProblemType);
    }

    [Fact]
    public async Task Stream_group_and_stream_are_read_listed_and_deleted()
    {
        var subject = Guid.NewGuid();
        var ingress = new IngressManagementClient(platform.BaseUri, User(subject), _options).GetWorkspaceClient(await NewWorkspaceAsync(subject));

        await ingress.CreateOrUpdateStreamGroupAsync("line-1", new StreamGroupCommand { Properties = new() { Storage = new() { NoStorage = true } } });
        await ingress.CreateOrUpdateStreamAsync("line-1", "telemetry", new StreamCommand { Properties = new() { IsSiteIdEnabled = true } });

        Assert.True((await ingress.GetStreamAsync("line-1", "telemetry")).Value.Properties.IsSiteIdEnabled);
        Assert.Equal(["telemetry"], (await ingress.ListStreamGroupsAsync()).Value.Single(g => g.Name == "line-1").Streams);
        await ingress.DeleteStreamAsync("line-1", "telemetry");
        await ingress.DeleteStreamGroupAsync("line-1");
        var missing = await Assert.ThrowsAsync<PlatformProblemDetailsException>(() => ingress.GetStreamGroupAsync("line-1"));
        Assert.Equal(IngressManagementProblems.StreamGroupNotFound, missing.ProblemType);
    }

    [Fact]
    public async Task Role_assignment_is_listed_and_revoked()
    {
        var (owner, reader) = (Guid.NewGuid(), Guid.NewGuid());
        var workspaceId = await NewWorkspaceAsync(owner);
        await new WorkspaceManagementClient(platform.BaseUri, User(reader), _options).ListMyWorkspacesAsync();
        var iam = new IamClient(platform.BaseUri, User(owner), _options);
        var assignment = new RoleAssignment { SubjectId = reader, AssetId = $"/workspaces/{workspaceId}", Role = Roles.Workspace.Reader };

        await iam.AssignRoleAsync(assignment);
        Assert.Contains((await iam.ListRoleAssignmentsForWorkspaceAsync(workspaceId)).Value, r => r.SubjectId == reader && r.Role == Roles.Workspace.Reader);
        Assert.Equal(HttpStatusCode.NoContent, (await iam.RevokeRoleAsync(assignment)).StatusCode);
        Assert.DoesNotContain((await iam.ListRoleAssignmentsForWorkspaceAsync(workspaceId)).Value, r => r.SubjectId == reader);
        var unknown = await Assert.ThrowsAsync<PlatformProblemDetailsException>(() => iam.AssignRoleAsync(assignment with { SubjectId = Guid.NewGuid() }));
        Assert.Equal(IamProblems.SubjectNotFound, unknown.ProblemType);
    }

    [Fact]
    public async Task Provisioning_operation_started_by_a_device_is_read_listed_and_cancelled()
    {
        var subject = Guid.NewGuid();
        var workspaceId = await NewWorkspaceAsync(subject);
        var dps = new DeviceProvisioningClient(platform.BaseUri, new CoreTokenProvider(PlatformFixture.Token(subject)), new CoreOptions { AllowNoTls = true }).GetWorkspaceClient(workspaceId);
        var token = (await dps.CreateProvisioningTokenAsync(new ProvisioningTokenCreateCommand { RegistrationTokenLifetimeOverrideMode = "Allowed", DeviceIdOverrideMode = "DeviceAllow" })).Value;
        using var device = new HttpClient { BaseAddress = platform.BaseUri };
        device.DefaultRequestHeaders.Authorization = new("Bearer", token.ProvisioningToken);
        var started = await (await device.PostAsJsonAsync("/device/provisioning-operations/init", new { deviceId = "pump-1" })).Content.ReadFromJsonAsync<ProvisioningOperationInitializeResult>();

        Assert.Equal("pump-1", (await dps.GetProvisioningOperationByVerificationCodeAsync(started!.VerificationCode)).Value.DeviceId);
        Assert.Single((await dps.ListProvisioningOperationsAsync(ProvisioningOperationState.Pending)).Value);
        Assert.Equal(HttpStatusCode.Created, (await dps.CancelProvisioningOperationAsync(started.ProvisioningOperationId)).StatusCode);
        Assert.Empty((await dps.ListProvisioningOperationsAsync(ProvisioningOperationState.Pending)).Value);
        await Assert.ThrowsAsync<CoreProblem>(() => dps.GetProvisioningOperationByIdAsync(Guid.NewGuid()));
    }

    [Fact]
    public async Task Registered_device_takes_desired_properties_and_is_deleted()
    {
        var subject = Guid.NewGuid();
        var workspaceId = await NewWorkspaceAsync(subject);
        var dps = new DeviceProvisioningClient(platform.BaseUri, new CoreTokenProvider(PlatformFixture.Token(subject)), new CoreOptions { AllowNoTls = true }).GetWorkspaceClient(workspaceId);
        await dps.CreateRegistrationTokenAsync(new RegistrationTokenCreateCommand { DeviceId = "pump-2", AllowOnBehalfOfRegistration = false });
        var devices = new DeviceManagementClient(platform.BaseUri, User(subject), _options).GetWorkspaceClient(workspaceId);

        var desired = (await devices.PatchDesiredPropertiesAsync("pump-2", new Dictionary<string, object?> { ["rate"] = 5 })).Value;

        Assert.Contains("\"rate\":5", desired.ToString());
        await devices.DeleteDeviceAsync("pump-2");
        var missing = await Assert.ThrowsAsync<PlatformProblemDetailsException>(() => devices.DeleteDeviceAsync("pump-2"));
        Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
    }
}
