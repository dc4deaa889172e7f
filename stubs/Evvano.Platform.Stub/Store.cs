// Stands in for the platform services' databases: everything the stand-in knows, held in memory.
using System.Text.Json.Nodes;
using Evvano.IotPlatform.Iam.Protocols.RoleAssignments;
using Evvano.IotPlatform.Iam.Protocols.Subjects;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;
using Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens;
using SubjectType = Evvano.IotPlatform.Iam.Protocols.Shared.SubjectType;

namespace Evvano.Platform.Stub;

/// <summary>
/// All state of the stand-in. Route handlers take <see cref="Gate"/> for the whole of each request.
/// </summary>
public sealed class Store
{
    public object Gate { get; } = new();
    public Dictionary<Guid, Subject> Subjects { get; } = [];
    public Dictionary<Guid, WorkspaceEntry> Workspaces { get; } = [];
    public List<RoleAssignment> RoleAssignments { get; } = [];

    /// <summary>
    /// Every caller becomes a known subject (IAM resolves it from then on).
    /// </summary>
    public void Remember(Caller caller)
    {
        Subjects.TryGetValue(caller.SubjectId, out var known);
        Subjects[caller.SubjectId] = new Subject
        {
            SubjectId = caller.SubjectId,
            Type = caller.IsService ? SubjectType.Service : SubjectType.User,
            DisplayName = caller.Name ?? known?.DisplayName ?? caller.Email ?? caller.SubjectId.ToString(),
            User = caller.IsService ? null : new Subject.UserProperties { EmailAddress = caller.Email ?? known?.User?.EmailAddress ?? "" },
            ServiceAccount = caller.IsService ? new Subject.ServiceAccountProperties() : null,
        };
    }

    public static string WorkspaceAssetId(Guid workspaceId) => $"/workspaces/{workspaceId}";

    public static bool IsUnder(string assetId, Guid workspaceId)
        => assetId == WorkspaceAssetId(workspaceId) || assetId.StartsWith(WorkspaceAssetId(workspaceId) + "/", StringComparison.Ordinal);

    public bool HasRoleUnder(Guid subjectId, Guid workspaceId)
        => RoleAssignments.Any(r => r.SubjectId == subjectId && IsUnder(r.AssetId, workspaceId));

    public WorkspaceEntry? FindByNamespace(string eventHubNamespace)
        => Workspaces.Values.FirstOrDefault(w => w.EventHubNamespace == eventHubNamespace);
}

public sealed class WorkspaceEntry
{
    public required Workspace Workspace { get; set; }

    /// <summary>
    /// Secret of the workspace's default storage, generated at creation.
    /// </summary>
    public required string StorageConnectionString { get; init; }

    /// <summary>
    /// Client id of the identity the platform uses for this workspace's Entra ID connections.
    /// </summary>
    public required string IdentityClientId { get; init; }

    /// <summary>
    /// Ingress version: raised by every data-flow change; the snapshot ETag.
    /// </summary>
    public long Version { get; set; } = 1;

    /// <summary>
    /// Resource mapping version: raised whenever partitions are added or start draining.
    /// </summary>
    public long MappingVersion { get; set; } = 1;

    public string? DefaultStreamGroup { get; set; }
    public Dictionary<string, StreamGroupEntry> StreamGroups { get; } = [];
    public Dictionary<string, EgressSinkEntry> EgressSinks { get; } = [];

    /// <summary>
    /// Partitions by global partition id ("namespace/event hub/partition").
    /// </summary>
    public Dictionary<string, PartitionEntry> Partitions { get; } = [];

    /// <summary>
    /// Resource mapping version each publisher partition reported as applied, by its global id.
    /// </summary>
    public Dictionary<string, long> AppliedMappingVersions { get; } = [];

    public Dictionary<Guid, ProvisioningTokenEntry> ProvisioningTokens { get; } = [];
    public Dictionary<Guid, OperationEntry> Operations { get; } = [];
    public Dictionary<Guid, RegistrationTokenEntry> RegistrationTokens { get; } = [];
    public Dictionary<string, DeviceEntry> Devices { get; } = [];
    public Dictionary<string, Configuration> Configurations { get; } = [];

    public Guid Id => Workspace.WorkspaceId;

    /// <summary>
    /// The workspace's own Event Hubs namespace, the partition group of its streams and routes.
    /// </summary>
    public string EventHubNamespace => $"ws-{Id:N}.servicebus.windows.net";

    public static string GlobalId(PartitionLocator l) => $"{l.EventHubNamespace}/{l.EventHub}/{l.PartitionId}";

    /// <summary>
    /// Gives a stream or route partitions 0..count-1 in its own event hub; partitions at or past
    /// count (all of them on delete, count 0) start draining until a consumer reports them drained.
    /// </summary>
    public void SyncPartitions(Guid innerId, string eventHub, int count, StreamResourceName? stream, EgressRouteResourceName? route)
    {
        var changed = false;
        for (var i = 0; i < count; i++)
        {
            var locator = new PartitionLocator { EventHubNamespace = EventHubNamespace, EventHub = eventHub, PartitionId = i.ToString() };
            if (Partitions.TryAdd(GlobalId(locator), new PartitionEntry { Locator = locator, ResourceId = new ResourceId(Id, innerId), Ordinal = i }))
            {
                changed = true;
            }
        }
        foreach (var p in Partitions.Values.Where(p => p.ResourceId.InnerId == innerId))
        {
            var state = p.Ordinal < count ? PartitionState.Processing : PartitionState.Draining;
            changed |= p.State != state;
            (p.State, p.Stream, p.Route) = (state, stream, route);
        }
        if (changed)
        {
            MappingVersion++;
        }
    }
}

public sealed class StreamGroupEntry
{
    public required StreamGroup Group { get; set; }
    public string? CustomStorageSecret { get; set; }
    public Dictionary<string, StreamEntry> Streams { get; } = [];
}

public sealed class StreamEntry
{
    public required PlatformStream Stream { get; set; }
    public string? CustomStorageSecret { get; set; }
    public Dictionary<string, EgressRoute> Routes { get; } = [];
}

public sealed class EgressSinkEntry
{
    public required EgressSink Sink { get; set; }
    public required EgressSinkKind Kind { get; init; }
    public required EgressSinkSecrets Secrets { get; set; }
}

public sealed class PartitionEntry
{
    public required PartitionLocator Locator { get; init; }
    public required ResourceId ResourceId { get; init; }
    public required int Ordinal { get; init; }
    public PartitionState State { get; set; } = PartitionState.Processing;
    public long? LastSequenceNumber { get; set; }
    public StreamResourceName? Stream { get; set; }
    public EgressRouteResourceName? Route { get; set; }
}

public sealed class ProvisioningTokenEntry
{
    public required ProvisioningToken Token { get; set; }
    public required string Secret { get; set; }
    public string? DeviceId { get; init; }
}

public sealed class OperationEntry
{
    public required Guid Id { get; init; }
    public required ProvisioningTokenEntry Token { get; init; }
    public required string VerificationCode { get; init; }
    public required DateTimeOffset CreatedTime { get; init; }
    public required DateTimeOffset ExpirationTime { get; init; }
    public string State { get; set; } = ProvisioningOperationStateAllowedValues.Pending;
    public string? CloseReason { get; set; }
    public string? DeviceId { get; set; }
    public string? DeviceIdFromDevice { get; init; }
    public string? DeviceIdFromApproval { get; set; }
    public IDictionary<string, string>? Attributes { get; init; }
    public string? RegistrationTokenLifetime { get; set; }
    public DateTimeOffset? LastCompleteAttemptTime { get; set; }
    public DateTimeOffset? ClosedTime { get; set; }
    public DateTimeOffset? ApprovedTime { get; set; }
    public DateTimeOffset? CompletedTime { get; set; }

    /// <summary>
    /// The operation as it stands now; an open one past its expiration closes as expired.
    /// </summary>
    public ProvisioningOperation Read()
    {
        if (State is ProvisioningOperationStateAllowedValues.Pending or ProvisioningOperationStateAllowedValues.Approved && DateTimeOffset.UtcNow > ExpirationTime)
        {
            (State, CloseReason, ClosedTime) = (ProvisioningOperationStateAllowedValues.Closed, ProvisioningOperationCloseReasonAllowedValues.Expired, ExpirationTime);
        }
        return new ProvisioningOperation
        {
            ProvisioningOperationId = Id,
            ProvisioningTokenId = Token.Token.ProvisioningTokenId,
            CreatedTime = CreatedTime,
            ExpirationTime = ExpirationTime,
            State = State,
            CloseReason = CloseReason,
            VerificationCode = VerificationCode,
            DeviceId = DeviceId,
            DeviceIdFromDevice = DeviceIdFromDevice,
            DeviceIdFromApproval = DeviceIdFromApproval,
            DeviceIdFromProvisioningToken = Token.DeviceId,
            Attributes = Attributes,
            LastCompleteAttemptTime = LastCompleteAttemptTime,
            ClosedTime = ClosedTime,
            ApprovedTime = ApprovedTime,
            CompletedTime = CompletedTime,
        };
    }
}

public sealed class RegistrationTokenEntry
{
    public required Guid Id { get; init; }
    public required string DeviceId { get; init; }
    public DateTimeOffset? ExpirationTime { get; init; }
    public bool Revoked { get; set; }
}

public sealed class DeviceEntry
{
    public required string DeviceId { get; init; }
    public JsonObject DesiredProperties { get; } = [];
    public List<byte[]> CloudToDeviceMessages { get; } = [];
}
