// Stands in for the ingress management service (Evvano.IotPlatform.IngressManagement.Sdk IHttpServiceClient: stream groups, streams, egress sinks and routes, snapshots, partitioning).
using Evvano.IotPlatform.IngressManagement.Protocols;
using Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;
using Evvano.IotPlatform.IngressManagement.Protocols.Device;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.AzureEventHub;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Delta;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress.Stream;
using Evvano.IotPlatform.IngressManagement.Protocols.FileUpload;
using Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation;
using Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups;
using Evvano.IotPlatform.IngressManagement.Protocols.Workspaces;
using Microsoft.AspNetCore.Mvc;
using static Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSinkKind;

namespace Evvano.Platform.Stub;

/// <summary>
/// Query of the internal workspace snapshot; a flag left out counts as false.
/// </summary>
public record SnapshotQuery(
    bool? IncludeStreamStorageSecrets, bool? IncludeAzureEventHubEgressSinks, bool? IncludeAzureEventHubEgressSinksSecrets,
    bool? IncludeAzureServiceBusEgressSinks, bool? IncludeAzureServiceBusEgressSinksSecrets, bool? IncludePostgreSqlEgressSinks,
    bool? IncludePostgreSqlEgressSinksSecrets, bool? IncludePostgreSqlEgressRouteConfigs, bool? IncludeOtelEgressSinks,
    bool? IncludeOtelEgressSinksSecrets, bool? IncludeOtelEgressRouteConfigs, bool? IncludeDeltaEgressSinks,
    bool? IncludeDeltaEgressSinksSecrets, bool? IncludeAllEgressSinks, bool? IncludePlatformStreamEgressSinks);

public static class IngressRoutes
{
    const string _ws = "/workspaces/{workspaceId:guid}";
    const string _group = _ws + "/stream-groups/{streamGroupName}";
    const string _stream = _group + "/streams/{streamName}";
    const string _default = "default";

    /// <summary>
    /// A new workspace gets a default stream group with a default stream, as the platform sets up.
    /// </summary>
    public static void AddDefaultStream(WorkspaceEntry w)
    {
        var group = new StreamGroupEntry { Group = NewGroup(w, _default, new StreamGroupPropertiesCommand { DefaultStream = StreamGroupDefaultStream.Enabled(_default) }, null) };
        w.StreamGroups[_default] = group;
        w.DefaultStreamGroup = _default;
        SaveStream(w, group, _default, new StreamCommand());
    }

    public static void Map(WebApplication app, Store store)
    {
        IResult? Access(HttpContext ctx, Guid workspaceId, out WorkspaceEntry w)
            => store.Workspace(ctx, workspaceId, IngressManagementProblems.WorkspaceNotFound, null, out w);

        IResult? AccessStream(HttpContext ctx, Guid workspaceId, string groupName, string? streamName, out WorkspaceEntry w, out StreamGroupEntry g, out StreamEntry s)
        {
            (g, s) = (null!, null!);
            return Access(ctx, workspaceId, out w) ?? Find(w, groupName, streamName, out g, out s);
        }

        // Stream groups

        app.MapGet(_group, (HttpContext ctx, Guid workspaceId, string streamGroupName) =>
        {
            lock (store.Gate)
            {
                return AccessStream(ctx, workspaceId, streamGroupName, null, out var w, out var g, out _)
                    ?? Results.Ok(new StreamGroupWithStreams { Name = g.Group.Name, WorkspaceId = w.Id, Properties = g.Group.Properties, Streams = g.Streams.Keys.ToList() });
            }
        });

        app.MapGet(_ws + "/stream-groups", (HttpContext ctx, Guid workspaceId) =>
        {
            lock (store.Gate)
            {
                return Access(ctx, workspaceId, out var w)
                    ?? Results.Ok(w.StreamGroups.Values.Select(g => new StreamGroupListItem { Name = g.Group.Name, Streams = g.Streams.Keys.ToList(), IsDefaultForWorkspace = w.DefaultStreamGroup == g.Group.Name }).ToList());
            }
        });

        app.MapGet(_group + "/secrets", (HttpContext ctx, Guid workspaceId, string streamGroupName) =>
        {
            lock (store.Gate)
            {
                return AccessStream(ctx, workspaceId, streamGroupName, null, out var w, out var g, out _)
                    ?? Results.Ok(new StreamGroupSecrets { StorageAccountConnectionString = g.Group.Properties.Storage.IsWorkspaceStorage ? w.StorageConnectionString : g.CustomStorageSecret });
            }
        });

        app.MapPatch(_group, (HttpContext ctx, Guid workspaceId, string streamGroupName, [FromBody] StreamGroupCommand command) =>
        {
            lock (store.Gate)
            {
                if ((Access(ctx, workspaceId, out var w) ?? Http.Invalid(null, command.Properties?.Storage, command.Properties?.DefaultStream)) is { } denied)
                {
                    return denied;
                }
                var old = w.StreamGroups.GetValueOrDefault(streamGroupName);
                var group = NewGroup(w, streamGroupName, command.Properties, old);
                var entry = old ?? new StreamGroupEntry { Group = group };
                entry.Group = group;
                if (command.Properties?.Storage is { } storage)
                {
                    entry.CustomStorageSecret = storage.Custom?.SharedAccessKey?.ConnectionString;
                }
                w.StreamGroups[streamGroupName] = entry;
                w.Version++;
                return Http.Saved(group, old is null);
            }
        });

        app.MapDelete(_group, (HttpContext ctx, Guid workspaceId, string streamGroupName) =>
        {
            lock (store.Gate)
            {
                if (AccessStream(ctx, workspaceId, streamGroupName, null, out var w, out var g, out _) is { } denied)
                {
                    return denied;
                }
                if (w.DefaultStreamGroup == streamGroupName)
                {
                    return Http.Problem(409, IngressManagementProblems.StreamGroupIsUsedAsDefaultForWorkspace, "Stream group is the workspace default.", $"Stream group '{streamGroupName}' is the default of the workspace.");
                }
                if (g.Streams.Count > 0)
                {
                    return Http.Problem(409, IngressManagementProblems.StreamsExistForStreamGroup, "Stream group has streams.", $"Delete the streams of '{streamGroupName}' first.");
                }
                w.StreamGroups.Remove(streamGroupName);
                w.Version++;
                return Results.NoContent();
            }
        });

        // Snapshots

        app.MapGet(_ws + "/ingress-asset-snapshots/latest", (HttpContext ctx, Guid workspaceId, [AsParameters] SnapshotQuery q) =>
        {
            lock (store.Gate)
            {
                if (Access(ctx, workspaceId, out var w) is { } denied)
                {
                    return denied;
                }
                var etag = $"\"{w.Version}\"";
                if (ctx.Request.Headers.IfNoneMatch == etag)
                {
                    return Results.StatusCode(304);
                }
                ctx.Response.Headers.ETag = etag;
                return Results.Ok(InternalSnapshot(w, q));
            }
        });

        app.MapGet(_ws + "/data-flows-snapshots/latest", (HttpContext ctx, Guid workspaceId) =>
        {
            lock (store.Gate)
            {
                return Access(ctx, workspaceId, out var w) ?? Results.Ok(new WorkspaceSnapshot
                {
                    WorkspaceId = w.Id,
                    Version = w.Version,
                    Properties = WorkspaceProperties(w),
                    StreamGroups = w.StreamGroups.Values.Select(g => new StreamGroupSnapshot
                    {
                        Name = g.Group.Name,
                        Id = g.Group.Id,
                        Properties = g.Group.Properties,
                        Streams = g.Streams.Values.Select(s => new StreamSnapshot
                        {
                            Name = s.Stream.Name,
                            Id = s.Stream.Id,
                            Properties = s.Stream.Properties,
                            Partitioning = s.Stream.Partitioning,
                            EgressRoutes = s.Routes.Values.Select(r => new EgressRouteSnapshot { Name = r.Name, Id = r.Id, Properties = r.Properties, Partitioning = r.Partitioning }).ToList(),
                        }).ToList(),
                    }).ToList(),
                    EgressSinks = w.EgressSinks.Values.Select(e => new EgressSinkSnapshot { Name = e.Sink.Name, Id = e.Sink.Id, Properties = e.Sink.Properties }).ToList(),
                });
            }
        });

        // Egress routes

        app.MapGet(_stream + "/egress-routes/{egressRouteName}", (HttpContext ctx, Guid workspaceId, string streamGroupName, string streamName, string egressRouteName) =>
        {
            lock (store.Gate)
            {
                return AccessStream(ctx, workspaceId, streamGroupName, streamName, out var w, out _, out var s)
                    ?? (s.Routes.TryGetValue(egressRouteName, out var route) ? Results.Ok(route) : RouteNotFound(egressRouteName));
            }
        });

        app.MapPatch(_stream + "/egress-routes/{egressRouteName}", (HttpContext ctx, Guid workspaceId, string streamGroupName, string streamName, string egressRouteName, [FromBody] EgressRouteCommand command) =>
        {
            lock (store.Gate)
            {
                var p = command.Properties;
                if ((AccessStream(ctx, workspaceId, streamGroupName, streamName, out var w, out _, out var s) ?? Http.Invalid(null, p?.Config, p?.Filter)) is { } denied)
                {
                    return denied;
                }
                var old = s.Routes.GetValueOrDefault(egressRouteName);
                var sinkName = Http.Need(p?.EgressSinkName ?? old?.Properties.EgressSinkName, "A new egress route needs an egress sink.");
                if (!w.EgressSinks.TryGetValue(sinkName, out var sink))
                {
                    return SinkNotFound(sinkName);
                }
                if (p?.Config is { } c && KindOf(c) is { } kind && kind != sink.Kind)
                {
                    throw new InvalidInput($"Egress sink '{sinkName}' is of kind {sink.Kind}, the route config is for {kind}.");
                }
                var config = RouteConfig(sink.Kind, p?.Config, old?.Properties.Config);
                if (config.PlatformStream is { } target && Find(w, target.TargetStreamGroup!, target.TargetStream, out _, out _) is { } missing)
                {
                    return missing;
                }
                var count = command.Partitioning?.PartitionCount ?? old?.Partitioning?.PartitionCount;
                if (count is < 1 or > 32)
                {
                    throw new InvalidInput("Partition count must be between 1 and 32.");
                }
                var route = new EgressRoute
                {
                    Id = old?.Id ?? Guid.NewGuid(),
                    Name = egressRouteName,
                    WorkspaceId = w.Id,
                    StreamGroupName = streamGroupName,
                    StreamName = streamName,
                    Properties = new EgressRouteProperties
                    {
                        IsEnabled = p?.IsEnabled ?? old?.Properties.IsEnabled ?? true,
                        EgressSinkName = sinkName,
                        Config = config,
                        Input = p?.Input ?? old?.Properties.Input ?? EgressRouteInput.Messages,
                        Filter = p?.Filter ?? old?.Properties.Filter ?? new EgressRouteFilter { IsEnabled = false },
                    },
                    Partitioning = count is { } n ? new ResourcePartitioning { PartitionCount = n, IsReadyToAcceptMessages = true } : null,
                };
                s.Routes[egressRouteName] = route;
                w.SyncPartitions(route.Id, $"route-{route.Id:N}", count ?? 0, null, new EgressRouteResourceName { StreamGroupName = streamGroupName, StreamName = streamName, EgressRouteName = egressRouteName });
                w.Version++;
                return Http.Saved(route, old is null);
            }
        });

        app.MapDelete(_stream + "/egress-routes/{egressRouteName}", (HttpContext ctx, Guid workspaceId, string streamGroupName, string streamName, string egressRouteName) =>
        {
            lock (store.Gate)
            {
                if (AccessStream(ctx, workspaceId, streamGroupName, streamName, out var w, out _, out var s) is { } denied)
                {
                    return denied;
                }
                if (!s.Routes.Remove(egressRouteName, out var route))
                {
                    return RouteNotFound(egressRouteName);
                }
                w.SyncPartitions(route.Id, "", 0, null, null);
                w.Version++;
                return Results.NoContent();
            }
        });

        // Egress sinks

        app.MapGet(_ws + "/egress-sinks", (HttpContext ctx, Guid workspaceId, EgressSinkKind? kind) =>
        {
            lock (store.Gate)
            {
                return Access(ctx, workspaceId, out var w)
                    ?? Results.Ok(w.EgressSinks.Values.Where(e => kind is null || e.Kind == kind).Select(e => new EgressSinkListItem { Name = e.Sink.Name, WorkspaceId = w.Id, Kind = e.Kind }).ToList());
            }
        });

        app.MapGet(_ws + "/egress-sinks/{egressSinkName}", (HttpContext ctx, Guid workspaceId, string egressSinkName) =>
        {
            lock (store.Gate)
            {
                return Access(ctx, workspaceId, out var w)
                    ?? (w.EgressSinks.TryGetValue(egressSinkName, out var e) ? Results.Ok(e.Sink) : SinkNotFound(egressSinkName));
            }
        });

        app.MapGet(_ws + "/egress-sinks/{egressSinkName}/secrets", (HttpContext ctx, Guid workspaceId, string egressSinkName) =>
        {
            lock (store.Gate)
            {
                return Access(ctx, workspaceId, out var w)
                    ?? (w.EgressSinks.TryGetValue(egressSinkName, out var e) ? Results.Ok(e.Secrets) : SinkNotFound(egressSinkName));
            }
        });

        app.MapPatch(_ws + "/egress-sinks/{egressSinkName}", (HttpContext ctx, Guid workspaceId, string egressSinkName, [FromBody] EgressSinkCommand command) =>
        {
            lock (store.Gate)
            {
                var p = command.Properties;
                if ((Access(ctx, workspaceId, out var w) ?? Http.Invalid(null, p?.Config)) is { } denied)
                {
                    return denied;
                }
                var old = w.EgressSinks.GetValueOrDefault(egressSinkName);
                var (kind, config, secrets) = p?.Config is { } c
                    ? SinkConfig(c, w, old)
                    : (old?.Kind ?? throw new InvalidInput("A new egress sink needs a config."), old.Sink.Properties.Config, old.Secrets);
                if (old is not null && old.Kind != kind)
                {
                    throw new InvalidInput($"Egress sink '{egressSinkName}' is of kind {old.Kind} and cannot become {kind}.");
                }
                if (kind == EgressSinkKind.PlatformStream && w.EgressSinks.Values.Any(e => e.Kind == EgressSinkKind.PlatformStream && e.Sink.Name != egressSinkName))
                {
                    return Http.Problem(409, IngressManagementProblems.SingletonEgressSinkAlreadyExists, "Platform stream egress sink exists.", "A workspace has at most one platform stream egress sink.");
                }
                var sink = new EgressSink
                {
                    Id = old?.Sink.Id ?? Guid.NewGuid(),
                    Name = egressSinkName,
                    WorkspaceId = w.Id,
                    Properties = new EgressSinkProperties
                    {
                        IsEnabled = p?.IsEnabled ?? old?.Sink.Properties.IsEnabled ?? true,
                        Config = config,
                        ProtocolVersion = p?.ProtocolVersion ?? old?.Sink.Properties.ProtocolVersion ?? EgressSinkProtocolVersion.V1,
                    },
                };
                w.EgressSinks[egressSinkName] = new EgressSinkEntry { Sink = sink, Kind = kind, Secrets = secrets };
                w.Version++;
                return Http.Saved(sink, old is null);
            }
        });

        app.MapDelete(_ws + "/egress-sinks/{egressSinkName}", (HttpContext ctx, Guid workspaceId, string egressSinkName) =>
        {
            lock (store.Gate)
            {
                if (Access(ctx, workspaceId, out var w) is { } denied)
                {
                    return denied;
                }
                if (!w.EgressSinks.ContainsKey(egressSinkName))
                {
                    return SinkNotFound(egressSinkName);
                }
                if (w.StreamGroups.Values.SelectMany(g => g.Streams.Values).SelectMany(s => s.Routes.Values).Any(r => r.Properties.EgressSinkName == egressSinkName))
                {
                    return Http.Problem(409, IngressManagementProblems.EgressRoutesExistForSink, "Egress routes use the sink.", $"Delete the egress routes to '{egressSinkName}' first.");
                }
                w.EgressSinks.Remove(egressSinkName);
                w.Version++;
                return Results.NoContent();
            }
        });

        // Streams

        app.MapGet(_stream, (HttpContext ctx, Guid workspaceId, string streamGroupName, string streamName) =>
        {
            lock (store.Gate)
            {
                return AccessStream(ctx, workspaceId, streamGroupName, streamName, out var w, out var g, out var s) ?? Results.Ok(new StreamWithEgressRoutes
                {
                    StreamGroupId = g.Group.Id,
                    Id = s.Stream.Id,
                    Name = s.Stream.Name,
                    StreamGroupName = g.Group.Name,
                    WorkspaceId = w.Id,
                    Properties = s.Stream.Properties,
                    Partitioning = s.Stream.Partitioning,
                    EgressRoutes = s.Routes.Keys.ToList(),
                });
            }
        });

        app.MapPatch(_stream, (HttpContext ctx, Guid workspaceId, string streamGroupName, string streamName, [FromBody] StreamCommand command) =>
        {
            lock (store.Gate)
            {
                return AccessStream(ctx, workspaceId, streamGroupName, null, out var w, out var g, out _) ?? SaveStream(w, g, streamName, command);
            }
        });

        app.MapDelete(_stream, (HttpContext ctx, Guid workspaceId, string streamGroupName, string streamName) =>
        {
            lock (store.Gate)
            {
                if (AccessStream(ctx, workspaceId, streamGroupName, streamName, out var w, out var g, out var s) is { } denied)
                {
                    return denied;
                }
                if (g.Group.Properties.DefaultStream is { IsEnabled: true } d && d.StreamName == streamName)
                {
                    return Http.Problem(409, IngressManagementProblems.StreamReferencedAsDefaultStream, "Stream is the stream group default.", $"Stream '{streamName}' is the default of '{streamGroupName}'.");
                }
                foreach (var route in s.Routes.Values)
                {
                    w.SyncPartitions(route.Id, "", 0, null, null);
                }
                w.SyncPartitions(s.Stream.Id, "", 0, null, null);
                g.Streams.Remove(streamName);
                w.Version++;
                return Results.NoContent();
            }
        });

        app.MapGet(_stream + "/secrets", (HttpContext ctx, Guid workspaceId, string streamGroupName, string streamName) =>
        {
            lock (store.Gate)
            {
                return AccessStream(ctx, workspaceId, streamGroupName, streamName, out var w, out _, out var s)
                    ?? Results.Ok(new StreamSecrets { CustomStorageAccountConnectionString = s.CustomStorageSecret });
            }
        });

        // Workspace registrations and devices

        app.MapGet("/api/v2/workspaces/{workspaceId:guid}", (HttpContext ctx, Guid workspaceId) =>
        {
            lock (store.Gate)
            {
                return Access(ctx, workspaceId, out var w) ?? Results.Ok(new Workspace { Id = w.Id, Version = w.Version, Properties = WorkspaceProperties(w) });
            }
        });

        app.MapGet("/api/v2/workspaces", () =>
        {
            lock (store.Gate)
            {
                return Results.Ok(store.Workspaces.Keys.Select(id => id.ToString()).ToList());
            }
        });

        // Registered devices authenticate with the registration tokens they were issued.
        app.MapGet(_ws + "/devices/{deviceId}/site", (HttpContext ctx, Guid workspaceId, string deviceId) =>
        {
            lock (store.Gate)
            {
                return Access(ctx, workspaceId, out var w) ?? (w.Devices.ContainsKey(deviceId)
                    ? Results.Ok(new DeviceInfo { SiteId = null, AuthenticationMethod = DeviceAuthenticationMethod.DeviceToken })
                    : Http.Problem(404, IngressManagementProblems.DeviceNotFound, "Device not found.", $"Device '{deviceId}' is not registered."));
            }
        });

        // Partitioning: a workspace's Event Hubs namespace is the partition group of its streams
        // and routes; the workspace id is their resource group.

        app.MapGet("/system/partitioning/from/{sourcePartitionGroupId}/for/{resourceGroupId}", (string sourcePartitionGroupId, string resourceGroupId) =>
        {
            lock (store.Gate)
            {
                if (ResourceGroup(store, resourceGroupId) is not { } w)
                {
                    return ResourceGroupNotFound(resourceGroupId);
                }
                var streamPartitions = w.Partitions.Values.Where(p => p.Stream is not null && p.State != PartitionState.Draining);
                return Results.Ok(new PublisherPartitionGroupResourceMapping
                {
                    ResourceGroupMappingVersion = w.MappingVersion,
                    TargetPartitionMappings = new Dictionary<string, IReadOnlyList<ResourceMapping>>
                    {
                        [w.EventHubNamespace] = streamPartitions.GroupBy(p => p.ResourceId)
                            .Select(r => new ResourceMapping { ResourceId = r.Key, Partitions = r.OrderBy(p => p.Ordinal).Select(p => p.Locator).ToList() })
                            .ToList(),
                    },
                });
            }
        });

        app.MapGet("/system/partitioning/to/{partitionGroupId}", (string partitionGroupId) =>
        {
            lock (store.Gate)
            {
                return store.FindByNamespace(partitionGroupId) is { } w
                    ? Results.Ok(new ConsumerPartitionGroupResourceMapping
                    {
                        ConsumedResourceGroupId = w.Id.ToString(),
                        Partitions = w.Partitions.Values.Select(p => new ResourceMappingPartition
                        {
                            Locator = p.Locator,
                            State = p.State,
                            LastSequenceNumber = p.LastSequenceNumber,
                            ResourceContext = Context(w, p),
                            Stream = p.Stream,
                            EgressRoute = p.Route,
                        }).ToList(),
                    })
                    : PartitionGroupNotFound(partitionGroupId);
            }
        });

        app.MapPut("/system/partitioning/from/{partitionGroupId}/for/{resourceGroupId}/applied", (string partitionGroupId, string resourceGroupId, [FromBody] ResourceGroupMappingAppliedCommand command) =>
        {
            lock (store.Gate)
            {
                if (ResourceGroup(store, resourceGroupId) is not { } w)
                {
                    return ResourceGroupNotFound(resourceGroupId);
                }
                if (command.PartitionLocator.EventHubNamespace != partitionGroupId)
                {
                    return Http.Problem(400, IngressManagementProblems.Partitioning.SourcePartitionGroupMismatch, "Partition is not of the source partition group.", $"Partition '{WorkspaceEntry.GlobalId(command.PartitionLocator)}' is not in '{partitionGroupId}'.");
                }
                if (command.AppliedResourceGroupMappingVersion > w.MappingVersion)
                {
                    throw new InvalidInput($"Mapping version {command.AppliedResourceGroupMappingVersion} was never issued; the latest is {w.MappingVersion}.");
                }
                w.AppliedMappingVersions[WorkspaceEntry.GlobalId(command.PartitionLocator)] = command.AppliedResourceGroupMappingVersion;
                return Results.Ok();
            }
        });

        // A drained partition that was draining is gone for good.
        app.MapPut("/system/partitioning/to/{partitionGroupId}/drained", (string partitionGroupId, [FromBody] PartitionDrainedCommand command) =>
        {
            lock (store.Gate)
            {
                if (store.FindByNamespace(partitionGroupId) is not { } w)
                {
                    return PartitionGroupNotFound(partitionGroupId);
                }
                var id = WorkspaceEntry.GlobalId(command.Locator);
                if (command.Locator.EventHubNamespace != partitionGroupId)
                {
                    return Http.Problem(400, IngressManagementProblems.Partitioning.PartitionNotInPartitionGroup, "Partition is not in the partition group.", $"Partition '{id}' is not in '{partitionGroupId}'.");
                }
                if (!w.Partitions.TryGetValue(id, out var partition))
                {
                    return PartitionNotFound(id);
                }
                partition.LastSequenceNumber = command.LastSequenceNumber ?? partition.LastSequenceNumber;
                if (partition.State == PartitionState.Draining)
                {
                    w.Partitions.Remove(id);
                }
                return Results.Ok();
            }
        });

        app.MapGet("/admin/ingress-partitioning/partitions/{**globalPartitionId}", (string globalPartitionId) =>
        {
            lock (store.Gate)
            {
                var w = store.FindByNamespace(globalPartitionId.Split('/')[0]);
                if (w is null || !w.Partitions.TryGetValue(globalPartitionId, out var p))
                {
                    return PartitionNotFound(globalPartitionId);
                }
                var streams = w.StreamGroups.Values.SelectMany(g => g.Streams.Values).ToList();
                return Results.Ok(new PartitionInfo
                {
                    Locator = p.Locator,
                    State = p.State,
                    LastSequenceNumber = p.LastSequenceNumber,
                    ResourceContext = Context(w, p),
                    Stream = streams.Select(s => s.Stream).FirstOrDefault(s => s.Id == p.ResourceId.InnerId),
                    Route = streams.SelectMany(s => s.Routes.Values).FirstOrDefault(r => r.Id == p.ResourceId.InnerId),
                });
            }
        });

        // File upload: write-only links into the workspace storage, one per file.
        app.MapPost(_ws + "/ingress/file-upload", (HttpContext ctx, Guid workspaceId, int? maxCount) =>
        {
            lock (store.Gate)
            {
                if (Access(ctx, workspaceId, out var w) is { } denied)
                {
                    return denied;
                }
                var expiration = DateTimeOffset.UtcNow.AddHours(1);
                var account = w.Workspace.WorkspaceDefaultStorage.StorageAccountName;
                return Results.Ok(Enumerable.Range(0, Math.Clamp(maxCount ?? 1, 1, 10)).Select(_ =>
                {
                    var id = Guid.NewGuid().ToString("N");
                    return new FileUploadCredentials
                    {
                        FileUploadId = id,
                        ExpirationTime = expiration,
                        BlobUploadSasUrl = new Uri($"https://{account}.blob.core.windows.net/file-uploads/{id}?sv=2024-11-04&sr=b&sp=cw&se={Uri.EscapeDataString(expiration.ToString("yyyy-MM-ddTHH:mm:ssZ"))}&sig={Uri.EscapeDataString(Http.Secret())}"),
                    };
                }).ToList());
            }
        });
    }

    static IResult? Find(WorkspaceEntry w, string groupName, string? streamName, out StreamGroupEntry g, out StreamEntry s)
    {
        s = null!;
        if (!w.StreamGroups.TryGetValue(groupName, out g!))
        {
            return Http.Problem(404, IngressManagementProblems.StreamGroupNotFound, "Stream group not found.", $"Stream group '{groupName}' does not exist.");
        }
        return streamName is null || g.Streams.TryGetValue(streamName, out s!)
            ? null
            : Http.Problem(404, IngressManagementProblems.StreamNotFound, "Stream not found.", $"Stream '{groupName}/{streamName}' does not exist.");
    }

    static IResult RouteNotFound(string name) => Http.Problem(404, IngressManagementProblems.EgressRouteNotFound, "Egress route not found.", $"Egress route '{name}' does not exist.");

    static IResult SinkNotFound(string name) => Http.Problem(404, IngressManagementProblems.EgressSinkNotFound, "Egress sink not found.", $"Egress sink '{name}' does not exist.");

    static IResult PartitionNotFound(string id) => Http.Problem(404, IngressManagementProblems.Partitioning.PartitionNotFound, "Partition not found.", $"Partition '{id}' does not exist.");

    static IResult PartitionGroupNotFound(string id) => Http.Problem(404, IngressManagementProblems.Partitioning.PartitionGroupNotFound, "Partition group not found.", $"Partition group '{id}' does not exist.");

    static IResult ResourceGroupNotFound(string id) => Http.Problem(404, IngressManagementProblems.Partitioning.ResourceGroupNotFound, "Resource group not found.", $"Resource group '{id}' does not exist.");

    static WorkspaceEntry? ResourceGroup(Store store, string id) => Guid.TryParse(id, out var workspaceId) ? store.Workspaces.GetValueOrDefault(workspaceId) : null;

    static ResourceContext Context(WorkspaceEntry w, PartitionEntry p) => new()
    {
        ResourceId = p.ResourceId,
        ResourceMappingVersion = w.MappingVersion,
        TotalPartitionCountForResource = w.Partitions.Values.Count(o => o.ResourceId == p.ResourceId && o.State != PartitionState.Draining),
        PartitionOrdinalForResource = p.Ordinal,
    };

    static WorkspaceProperties WorkspaceProperties(WorkspaceEntry w) => new()
    {
        Storage = new StreamStorageConfig { MicrosoftEntraId = new MicrosoftEntraIdConfig { IdentityClientId = w.IdentityClientId } },
        DefaultStreamGroup = w.DefaultStreamGroup is { } name ? WorkspaceDefaultStreamGroup.Enabled(name) : WorkspaceDefaultStreamGroup.Disabled(),
    };

    static StreamStorageConfig CustomStorage(StreamStorageConfigCommand custom, WorkspaceEntry w)
        => new() { MicrosoftEntraId = custom.MicrosoftEntraId is null ? null : new MicrosoftEntraIdConfig { IdentityClientId = w.IdentityClientId } };

    static StreamGroup NewGroup(WorkspaceEntry w, string name, StreamGroupPropertiesCommand? c, StreamGroupEntry? old) => new()
    {
        Id = old?.Group.Id ?? Guid.NewGuid(),
        Name = name,
        WorkspaceId = w.Id,
        Properties = new StreamGroupProperties
        {
            Storage = c?.Storage is { } s
                ? new StreamGroupStorage { IsWorkspaceStorage = s.UseWorkspaceStorage == true, NoStorage = s.NoStorage == true, Custom = s.Custom is null ? null : CustomStorage(s.Custom, w) }
                : old?.Group.Properties.Storage ?? new StreamGroupStorage { IsWorkspaceStorage = true },
            DefaultStream = c?.DefaultStream ?? old?.Group.Properties.DefaultStream ?? StreamGroupDefaultStream.Disabled(),
        },
    };

    /// <summary>
    /// Creates or updates a stream: what the command leaves out keeps its value (defaults when new);
    /// its partitions follow the partition count.
    /// </summary>
    static IResult SaveStream(WorkspaceEntry w, StreamGroupEntry g, string name, StreamCommand command)
    {
        var c = command.Properties;
        if (Http.Invalid(null, c, c?.Concatenation, c?.BatchCompletionTimeout, c?.BatchIdAutoFillPattern, c?.MessageIdAutoFillPattern, c?.Validation, c?.DataGateway?.BufferMaximalSize, c?.DataGateway?.MessageTtl, c?.DataGateway?.DedicatedDeviceStreamBuffer, c?.DataGateway?.MessagePackaging) is { } invalid)
        {
            return invalid;
        }
        var old = g.Streams.GetValueOrDefault(name);
        var o = old?.Stream.Properties;
        var count = command.Partitioning?.PartitionCount ?? old?.Stream.Partitioning.PartitionCount ?? 1;
        if (count is < 1 or > 32)
        {
            throw new InvalidInput("Partition count must be between 1 and 32.");
        }
        var stream = new PlatformStream
        {
            Id = old?.Stream.Id ?? Guid.NewGuid(),
            Name = name,
            StreamGroupName = g.Group.Name,
            WorkspaceId = w.Id,
            Partitioning = new ResourcePartitioning { PartitionCount = count, IsReadyToAcceptMessages = true },
            Properties = new StreamProperties
            {
                Concatenation = c?.Concatenation is { } cc
                    ? new StreamConcatenation { IsEnabled = cc.IsEnabled, Mode = cc.Mode, MaxStaleness = cc.IsEnabled ? cc.MaxStaleness ?? StreamConcatenation.DefaultMaxStaleness : null }
                    : o?.Concatenation ?? StreamConcatenation.Disabled(),
                IsSiteIdEnabled = c?.IsSiteIdEnabled ?? o?.IsSiteIdEnabled ?? false,
                BatchCompletionTimeout = c?.BatchCompletionTimeout ?? o?.BatchCompletionTimeout ?? BatchCompletionTimeout.Disabled(),
                BatchIdAutoFillPattern = c?.BatchIdAutoFillPattern ?? o?.BatchIdAutoFillPattern ?? AutoFillPatternConfig.Disabled,
                MessageIdAutoFillPattern = c?.MessageIdAutoFillPattern ?? o?.MessageIdAutoFillPattern ?? AutoFillPatternConfig.Disabled,
                DataGateway = DataGateway(c?.DataGateway, o?.DataGateway),
                Validation = c?.Validation ?? o?.Validation ?? ValidationConfig.Disabled,
                Storage = c?.Storage is { } s
                    ? new StreamStorage { IsStreamGroupStorage = s.UseStreamGroupStorage == true, SkipStorage = s.SkipStorage == true, Custom = s.Custom is null ? null : CustomStorage(s.Custom, w) }
                    : o?.Storage ?? new StreamStorage { IsStreamGroupStorage = true },
            },
        };
        var entry = old ?? new StreamEntry { Stream = stream };
        entry.Stream = stream;
        if (c?.Storage is { } storage)
        {
            entry.CustomStorageSecret = storage.Custom?.SharedAccessKey?.ConnectionString;
        }
        g.Streams[name] = entry;
        w.SyncPartitions(stream.Id, $"stream-{stream.Id:N}", count, new StreamResourceName { StreamGroupName = g.Group.Name, StreamName = name }, null);
        w.Version++;
        return Http.Saved(stream, old is null);
    }

    static DataGatewayConfig DataGateway(DataGatewayConfigCommand? c, DataGatewayConfig? o) => c is null && o is not null ? o : new()
    {
        IsEnabled = c?.IsEnabled ?? o?.IsEnabled ?? false,
        IotHubAccessPath = c?.IotHubAccessPath ?? o?.IotHubAccessPath ?? IotHubAccessPath.Auto,
        Priority = c?.Priority ?? o?.Priority ?? 0,
        MessageCompression = c?.MessageCompression ?? o?.MessageCompression ?? MessageCompression.None,
        BufferMaximalSize = c?.BufferMaximalSize is { } b ? new BufferMaximalSize { IsEnabled = b.IsEnabled, SizeInMebiBytes = b.SizeInMebiBytes } : o?.BufferMaximalSize ?? BufferMaximalSize.Disabled,
        MessageTtl = c?.MessageTtl is { } t ? new MessageTtl { IsEnabled = t.IsEnabled, Duration = t.Duration } : o?.MessageTtl ?? MessageTtl.Disabled,
        IsDurable = c?.IsDurable ?? o?.IsDurable ?? false,
        DedicatedDeviceStreamBuffer = c?.DedicatedDeviceStreamBuffer is { } d ? new DedicatedDeviceStreamBuffer { IsEnabled = d.IsEnabled, MaxSizeInMebiBytes = d.MaxSizeInMebiBytes } : o?.DedicatedDeviceStreamBuffer ?? DedicatedDeviceStreamBuffer.Disabled,
        MessagePackaging = c?.MessagePackaging is { } m ? new MessagePackaging { IsEnabled = m.IsEnabled, MaxBatchInterval = m.MaxBatchInterval, MaxBatchSizeInMebiBytes = m.MaxBatchSizeInMebiBytes } : o?.MessagePackaging ?? MessagePackaging.Disabled,
    };

    /// <summary>
    /// The stored config and secrets of a sink, read from the command's connection details.
    /// </summary>
    static (EgressSinkKind, EgressSinkConfig, EgressSinkSecrets) SinkConfig(EgressSinkConfigCommand c, WorkspaceEntry w, EgressSinkEntry? old)
    {
        if (c.AzureEventHub is { } eh)
        {
            var (endpoint, entity, keyName) = eh.SharedAccessKey is { } key ? Bus(key.ConnectionString) : (Http.Need(eh.MicrosoftEntraId, "An Event Hubs sink needs a shared access key or Microsoft Entra ID.").Endpoint, eh.MicrosoftEntraId!.EventHubName, null);
            return (AzureEventHub,
                new() { AzureEventHub = new() { Endpoint = endpoint, EventHubName = entity, SharedAccessKey = keyName is null ? null : new() { SharedAccessKeyName = keyName }, MicrosoftEntraId = keyName is null ? new() { IdentityClientId = w.IdentityClientId } : null } },
                new() { AzureEventHub = new() { ConnectionString = eh.SharedAccessKey?.ConnectionString } });
        }
        if (c.AzureServiceBus is { } sb)
        {
            var (endpoint, entity, keyName) = sb.SharedAccessKey is { } key ? Bus(key.ConnectionString) : (Http.Need(sb.MicrosoftEntraId, "A Service Bus sink needs a shared access key or Microsoft Entra ID.").Endpoint, sb.MicrosoftEntraId!.EntityName, null);
            return (AzureServiceBus,
                new() { AzureServiceBus = new() { Endpoint = endpoint, EntityName = entity, SharedAccessKey = keyName is null ? null : new() { SharedAccessKeyName = keyName }, MicrosoftEntraId = keyName is null ? new() { IdentityClientId = w.IdentityClientId } : null } },
                new() { AzureServiceBus = new() { ConnectionString = sb.SharedAccessKey?.ConnectionString } });
        }
        if (c.Sql is { } sql)
        {
            var cs = Http.ConnectionString(sql.PostgreSql.ConnectionString);
            string Part(params string[] keys) => Http.Need(keys.Select(cs.GetValueOrDefault).FirstOrDefault(v => v is not null), $"The PostgreSQL connection string has no {keys[0]}.");
            return (Sql,
                new() { Sql = new() { PostgreSql = new() { Host = Part("Host", "Server"), Port = cs.GetValueOrDefault("Port"), Database = Part("Database"), Username = Part("Username", "User ID", "UserId", "User") } } },
                new() { Sql = new() { PostgreSql = new() { ConnectionString = sql.PostgreSql.ConnectionString } } });
        }
        if (c.Otel is { } otel)
        {
            var previous = old?.Sink.Properties.Config.Otel;
            return (Otel,
                new() { Otel = new() { Endpoint = Http.Need(otel.Endpoint ?? previous?.Endpoint, "An OpenTelemetry sink needs an endpoint."), BasicAuth = new() { Username = Http.Need(otel.BasicAuth?.Username ?? previous?.BasicAuth.Username, "An OpenTelemetry sink needs a user name.") } } },
                new() { Otel = new() { BasicAuth = new() { Password = otel.BasicAuth?.Password ?? old?.Secrets.Otel?.BasicAuth?.Password } } });
        }
        if (c.Delta is { } delta)
        {
            var connectionString = Http.Need(delta.AzureBlobStorage.ConnectionString ?? old?.Secrets.Delta?.AzureBlobStorage?.ConnectionString, "A Delta sink needs a storage connection string.");
            var cs = Http.ConnectionString(connectionString);
            var account = Http.Need(cs.GetValueOrDefault("AccountName"), "The storage connection string has no AccountName.");
            return (Delta,
                new() { Delta = new() { AzureBlobStorage = new() { BlobServiceUri = new Uri(cs.GetValueOrDefault("BlobEndpoint") ?? $"https://{account}.blob.{cs.GetValueOrDefault("EndpointSuffix") ?? "core.windows.net"}/"), StorageAccountName = account, ContainerName = Http.Need(delta.AzureBlobStorage.ContainerName ?? old?.Sink.Properties.Config.Delta?.AzureBlobStorage.ContainerName, "A Delta sink needs a container name.") } } },
                new() { Delta = new() { AzureBlobStorage = new() { ConnectionString = connectionString } } });
        }
        if (c.PlatformStream is not null)
        {
            return (EgressSinkKind.PlatformStream, new() { PlatformStream = new StreamEgressSinkConfig() }, new() { PlatformStream = new() });
        }
        throw new InvalidInput("The sink config names no kind.");
    }

    /// <summary>
    /// Endpoint, entity and key name of an Event Hubs or Service Bus connection string.
    /// </summary>
    static (string, string, string?) Bus(string connectionString)
    {
        var cs = Http.ConnectionString(connectionString);
        return (Http.Need(cs.GetValueOrDefault("Endpoint"), "The connection string has no Endpoint."),
            Http.Need(cs.GetValueOrDefault("EntityPath"), "The connection string has no EntityPath."),
            Http.Need(cs.GetValueOrDefault("SharedAccessKeyName"), "The connection string has no SharedAccessKeyName."));
    }

    static EgressSinkKind? KindOf(EgressRouteConfigCommand c)
        => c.AzureEventHub is not null ? AzureEventHub : c.AzureServiceBus is not null ? AzureServiceBus : c.Sql is not null ? Sql
        : c.Otel is not null ? Otel : c.Delta is not null ? Delta : c.PlatformStream is not null ? EgressSinkKind.PlatformStream : null;

    /// <summary>
    /// The route config for the sink's kind: what the command leaves out keeps its value.
    /// </summary>
    static EgressRouteConfig RouteConfig(EgressSinkKind kind, EgressRouteConfigCommand? c, EgressRouteConfig? o) => kind switch
    {
        AzureEventHub => new()
        {
            AzureEventHub = new()
            {
                DisablePayloadEmbedding = c?.AzureEventHub?.DisablePayloadEmbedding ?? o?.AzureEventHub?.DisablePayloadEmbedding ?? false,
                PartitionKeyPattern = c?.AzureEventHub?.PartitionKeyPattern ?? o?.AzureEventHub?.PartitionKeyPattern ?? PartitionKeyPatternConfig.Disabled,
            },
        },
        AzureServiceBus => new() { AzureServiceBus = new() { DisablePayloadEmbedding = c?.AzureServiceBus?.DisablePayloadEmbedding ?? o?.AzureServiceBus?.DisablePayloadEmbedding ?? false } },
        Sql => new() { Sql = new() { EgressMapping = Http.Need(c?.Sql?.EgressMapping ?? o?.Sql?.EgressMapping, "An SQL egress route needs an egress mapping.") } },
        Otel => new()
        {
            Otel = new()
            {
                ApplyResourceLabels = new()
                {
                    Logs = Signal(c?.Otel?.ApplyResourceLabels?.Logs, o?.Otel?.ApplyResourceLabels.Logs),
                    Metrics = Signal(c?.Otel?.ApplyResourceLabels?.Metrics, o?.Otel?.ApplyResourceLabels.Metrics),
                    Traces = Signal(c?.Otel?.ApplyResourceLabels?.Traces, o?.Otel?.ApplyResourceLabels.Traces),
                },
            },
        },
        Delta => new() { Delta = DeltaRoute(c?.Delta, o?.Delta) },
        _ => new()
        {
            PlatformStream = c?.PlatformStream is { } target
                ? new StreamEgressRouteConfig { TargetStreamGroup = target.TargetStreamGroup, TargetStream = target.TargetStream }
                : Http.Need(o?.PlatformStream, "A platform stream egress route needs a target stream."),
        },
    };

    static OtelEgressRouteConfig.SignalConfig Signal(OtelEgressRouteConfigCommand.SignalConfig? c, OtelEgressRouteConfig.SignalConfig? o) => new()
    {
        DeviceId = c?.DeviceId ?? o?.DeviceId ?? false,
        SiteId = c?.SiteId ?? o?.SiteId ?? false,
        StreamGroupName = c?.StreamGroupName ?? o?.StreamGroupName ?? false,
        StreamName = c?.StreamName ?? o?.StreamName ?? false,
    };

    static DeltaEgressRouteConfig DeltaRoute(DeltaEgressRouteConfigCommand? c, DeltaEgressRouteConfig? o) => new()
    {
        DirectoryPath = Http.Need(c?.DirectoryPath ?? o?.DirectoryPath, "A Delta egress route needs a directory path."),
        // A new route without a schema gets TextLines, as the route command's --schema says.
        Schema = c?.Schema is not { } s ? o?.Schema ?? new() { TextLines = new() { UseModuleId = false, UseCommandFeedback = false } } : new()
        {
            Binary = s.Binary is { } b ? new() { ContentType = b.ContentType ?? "application/octet-stream", UseModuleId = b.UseModuleId ?? false, UseCommandFeedback = b.UseCommandFeedback ?? false, UseValidationResult = b.UseValidationResult ?? false } : null,
            TextLines = s.TextLines is { } t ? new() { UseModuleId = t.UseModuleId ?? false, UseCommandFeedback = t.UseCommandFeedback ?? false, UseValidationResult = t.UseValidationResult ?? false } : null,
            Otel = s.Otel is { } ot ? new()
            {
                Logs = new() { IsEnabled = ot.Logs?.IsEnabled ?? false },
                Metrics = new() { IsEnabled = ot.Metrics?.IsEnabled ?? false },
                Traces = new() { IsEnabled = ot.Traces?.IsEnabled ?? false },
                UseModuleId = ot.UseModuleId ?? false,
                UseValidationResult = ot.UseValidationResult ?? false,
            } : null,
        },
    };

    static WorkspaceSnapshotInternal InternalSnapshot(WorkspaceEntry w, SnapshotQuery q)
    {
        var storageSecrets = q.IncludeStreamStorageSecrets == true;
        bool Included(EgressSinkKind kind) => q.IncludeAllEgressSinks == true || kind switch
        {
            AzureEventHub => q.IncludeAzureEventHubEgressSinks,
            AzureServiceBus => q.IncludeAzureServiceBusEgressSinks,
            Sql => q.IncludePostgreSqlEgressSinks,
            Otel => q.IncludeOtelEgressSinks,
            Delta => q.IncludeDeltaEgressSinks,
            _ => q.IncludePlatformStreamEgressSinks,
        } == true;
        bool WithSecrets(EgressSinkKind kind) => kind switch
        {
            AzureEventHub => q.IncludeAzureEventHubEgressSinksSecrets,
            AzureServiceBus => q.IncludeAzureServiceBusEgressSinksSecrets,
            Sql => q.IncludePostgreSqlEgressSinksSecrets,
            Otel => q.IncludeOtelEgressSinksSecrets,
            Delta => q.IncludeDeltaEgressSinksSecrets,
            _ => false,
        } == true;
        return new WorkspaceSnapshotInternal
        {
            WorkspaceId = w.Id,
            Version = w.Version,
            Properties = WorkspaceProperties(w),
            Secrets = storageSecrets ? new WorkspaceSecrets { StorageAccountConnectionString = w.StorageConnectionString } : null,
            GeneratedDateTime = DateTimeOffset.UtcNow,
            StreamGroups = w.StreamGroups.Values.Select(g => new StreamGroupSnapshotInternal
            {
                Name = g.Group.Name,
                Id = g.Group.Id,
                Properties = g.Group.Properties,
                Secrets = storageSecrets ? new StreamGroupSecrets { StorageAccountConnectionString = g.Group.Properties.Storage.IsWorkspaceStorage ? w.StorageConnectionString : g.CustomStorageSecret } : null,
                Streams = g.Streams.Values.Select(s => new StreamSnapshotInternal
                {
                    Name = s.Stream.Name,
                    Id = s.Stream.Id,
                    Properties = s.Stream.Properties,
                    Partitioning = s.Stream.Partitioning,
                    Secrets = storageSecrets ? new StreamSecrets { CustomStorageAccountConnectionString = s.CustomStorageSecret } : null,
                    EgressRoutes = s.Routes.Values.Select(r => new EgressRouteSnapshotInternal
                    {
                        Name = r.Name,
                        Id = r.Id,
                        Partitioning = r.Partitioning,
                        Properties = r.Properties with
                        {
                            Config = r.Properties.Config with
                            {
                                Sql = q.IncludePostgreSqlEgressRouteConfigs == true ? r.Properties.Config.Sql : null,
                                Otel = q.IncludeOtelEgressRouteConfigs == true ? r.Properties.Config.Otel : null,
                            },
                        },
                    }).ToList(),
                }).ToList(),
            }).ToList(),
            EgressSinks = w.EgressSinks.Values.Where(e => Included(e.Kind)).Select(e => new EgressSinkSnapshotInternal
            {
                Name = e.Sink.Name,
                Id = e.Sink.Id,
                Properties = e.Sink.Properties,
                Secrets = WithSecrets(e.Kind) ? e.Secrets : null,
            }).ToList(),
        };
    }
}
