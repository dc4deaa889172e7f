/*
 * Turns the asset selection given to a single RBAC assignment command into an asset ID string plus
 * a readable label. ResolveAssetAsync decides the path: an explicit asset ID is used as given, a
 * workspace alone yields the workspace asset, and a stream group, stream or egress sink causes one
 * data-flow snapshot of the workspace to be fetched and searched. Searches accept either a GUID or
 * a case-insensitive name. Unknown or ambiguous names come back as InvalidCommand results, while
 * duplicate GUIDs in the snapshot throw. GetAssetDisplayName parses the formatted ID back and
 * swaps GUIDs for names when a snapshot holds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Evvano.Authorization.Protocols.Schema;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots;
using Evvano.IotPlatform.IngressManagement.Sdk;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

internal static class RbacCommandHelper
{
    /// <summary>
    /// AssetId is the formatted asset string produced by AssetIds; DisplayName is whatever
    /// GetAssetDisplayName derives from it.
    /// </summary>
    public record ResolvedAsset(string AssetId, string DisplayName);

    /// <summary>
    /// Precedence is fixed: a non-blank AssetId beats every other option, and a stream or stream
    /// group beats an egress sink when both are given.
    /// </summary>
    public static async Task<ContextResult<ResolvedAsset>> ResolveAssetAsync<T>(
        T parameters,
        CommandContext context,
        ContextService contextService,
        IServiceClientFactory serviceClientFactory,
        CancellationToken cancellationToken)
        where T : RbacSingleAssignmentParameters<T>
    {
        // An explicit ID is only trimmed, not checked against any workspace, and its label is
        // built without a snapshot, so GUIDs rather than names appear in it.
        if (!string.IsNullOrWhiteSpace(parameters.AssetId))
        {
            return ResolveWithoutWorkspaceSnapshot(parameters.AssetId.Trim());
        }

        // A failed workspace lookup is re-wrapped as InvalidCommand with the same error text,
        // ending resolution before any service client is created.
        ContextResult<Guid> workspaceIdResult = await contextService.ResolveWorkspaceIdAsync(context, parameters.Workspace, cancellationToken);
        if (!workspaceIdResult.IsSuccess)
        {
            return ContextResult<ResolvedAsset>.InvalidCommand(workspaceIdResult.Error);
        }
        Guid workspaceId = workspaceIdResult.Value;

        // Whitespace-only values count as not specified, matching the IsNullOrWhiteSpace test on
        // AssetId.
        bool specifiesStreamOrStreamGroup = !string.IsNullOrWhiteSpace(parameters.StreamGroup) || !string.IsNullOrWhiteSpace(parameters.Stream);
        bool specifiesEgressSink = !string.IsNullOrWhiteSpace(parameters.EgressSink);

        if (!specifiesStreamOrStreamGroup && !specifiesEgressSink)
        {
            // Only the workspace was selected, so its asset ID is formatted directly and no
            // snapshot is fetched.
            return ResolveWithoutWorkspaceSnapshot(AssetIds.Workspace.Format(workspaceId).Value);
        }

        // The client is scoped to the resolved workspace, so the snapshot describes the same
        // workspace the asset IDs are formatted with.
        IngressManagementClientForWorkspace ingressManagementClient = await serviceClientFactory
            .CreateIngressManagementAsync(context.WithWorkspace(workspaceId), cancellationToken);

        // The snapshot is fetched once and reused both for the search and for the display name.
        WorkspaceSnapshot workspaceSnapshot = (await ingressManagementClient
            .GetDataFlowsSnapshotAsync(cancellationToken)).Value;

        // The egress-sink branch is reached only when specifiesEgressSink is true, so EgressSink
        // is non-blank there; a sink given alongside a stream or group is ignored.
        ContextResult<string> resolvedAssetIdResult = specifiesStreamOrStreamGroup
            ? ResolveStreamOrStreamGroupId(workspaceId, parameters.StreamGroup?.Trim(), parameters.Stream?.Trim(), workspaceSnapshot)
            : ResolveEgressSinkAssetId(workspaceId, parameters.EgressSink!.Trim(), workspaceSnapshot);

        if (!resolvedAssetIdResult.IsSuccess)
        {
            return ContextResult<ResolvedAsset>.InvalidCommand(resolvedAssetIdResult.Error);
        }
        return ContextResult.Success(new ResolvedAsset(resolvedAssetIdResult.Value, GetAssetDisplayName(workspaceSnapshot, resolvedAssetIdResult.Value)));
    }

    /// <summary>
    /// With no snapshot the label keeps raw GUIDs, e.g. a stream group ID gives "Stream Group: "
    /// followed by its GUID.
    /// </summary>
    private static ContextResult<ResolvedAsset> ResolveWithoutWorkspaceSnapshot(string assetId)
    {
        return ContextResult.Success(new ResolvedAsset(assetId, GetAssetDisplayName(null, assetId)));
    }

    /// <summary>
    /// Resolves the sink's GUID first, then formats it together with the workspace ID into the
    /// sink's asset ID.
    /// </summary>
    private static ContextResult<string> ResolveEgressSinkAssetId(
        Guid workspaceId,
        string egressSinkSearch,
        WorkspaceSnapshot workspaceSnapshot)
    {
        ContextResult<Guid> egressSinkIdResult = ResolveEgressSinkId(egressSinkSearch, workspaceSnapshot);
        if (!egressSinkIdResult.IsSuccess)
        {
            return ContextResult<string>.InvalidCommand(egressSinkIdResult.Error);
        }

        return ContextResult.Success(AssetIds.EgressSink.Format(workspaceId, egressSinkIdResult.Value).Value);
    }

    /// <summary>
    /// A resolved stream group narrows the stream search to that group; without one, streams in
    /// every group of the snapshot are searched. When the stream search is blank, the stream group
    /// itself becomes the result.
    /// </summary>
    public static ContextResult<string> ResolveStreamOrStreamGroupId(
        Guid workspaceId,
        string? streamGroupSearch,
        string? streamSearch,
        WorkspaceSnapshot workspaceSnapshot)
    {
        Guid streamId;
        StreamGroupSnapshot? streamGroup = null;

        // A search text that parses as a GUID is matched only by ID, so a group whose name looks
        // like a GUID cannot be found by that name.
        if (!string.IsNullOrWhiteSpace(streamGroupSearch))
        {
            if (Guid.TryParse(streamGroupSearch, out Guid streamGroupId))
            {
                List<StreamGroupSnapshot> byId = workspaceSnapshot.StreamGroups
                    .Where(sg => sg.Id == streamGroupId)
                    .ToList();

                if (byId.Count == 0)
                {
                    return ContextResult<string>.InvalidCommand($"Stream group with ID '{streamGroupId}' not found.");
                }
                else if (byId.Count > 1)
                {
                    // A repeated GUID is treated as a malformed snapshot rather than a user
                    // mistake, so it throws instead of returning InvalidCommand.
                    throw new InvalidOperationException($"Multiple stream groups found with ID '{streamGroupId}'. This should not happen in a well-formed workspace snapshot.");
                }

                streamGroup = byId.Single();
            }
            else
            {
                List<StreamGroupSnapshot> byName = workspaceSnapshot.StreamGroups
                    .Where(sg => sg.Name.Equals(streamGroupSearch, StringComparison.OrdinalIgnoreCase))
                    .ToList();

                if (byName.Count == 0)
                {
                    return ContextResult<string>.InvalidCommand($"Stream group with name '{streamGroupSearch}' not found.");
                }
                else if (byName.Count > 1)
                {
                    // Names can repeat, and the user can settle the ambiguity by passing the
                    // group's GUID instead.
                    return ContextResult<string>.InvalidCommand($"Multiple stream groups found with name '{streamGroupSearch}'. Please specify a unique identifier.");
                }

                streamGroup = byName.Single();
            }
        }

        if (string.IsNullOrWhiteSpace(streamSearch))
        {
            if (streamGroup is null)
            {
                // Any non-blank group search either sets streamGroup or returns early, so reaching
                // here with null means both searches were blank, which ResolveAssetAsync rules out
                // before calling.
                throw new InvalidOperationException("Stream group or stream is expected to be specified at this point.");
            }

            return ContextResult.Success(AssetIds.StreamGroup.Format(workspaceId, streamGroup.Id).Value);
        }
        else
        {
            // A resolved group becomes a one-element candidate list so the same search below
            // serves both cases.
            IList<StreamGroupSnapshot> candidateStreamGroups = streamGroup is not null
                ? new List<StreamGroupSnapshot>(1) { streamGroup }
                : workspaceSnapshot.StreamGroups;

            if (Guid.TryParse(streamSearch, out streamId))
            {
                List<(StreamGroupSnapshot StreamGroup, StreamSnapshot Stream)> byId = candidateStreamGroups
                    .SelectMany(sg => sg.Streams.Select(s => (StreamGroup: sg, Stream: s)))
                    .Where(s => s.Stream.Id == streamId)
                    .ToList();

                if (byId.Count == 0)
                {
                    return ContextResult<string>.InvalidCommand($"Stream with ID '{streamId}' not found.");
                }
                else if (byId.Count > 1)
                {
                    throw new InvalidOperationException($"Multiple streams found with ID '{streamId}'. This should not happen in a well-formed workspace snapshot.");
                }

                (StreamGroupSnapshot matchedStreamGroup, StreamSnapshot stream) = byId.Single();
                // The parent ID comes from the matching pair, so a stream found by GUID without a
                // group still gets its real parent in the asset ID.
                return ContextResult.Success(AssetIds.Stream.Format(workspaceId, matchedStreamGroup.Id, stream.Id).Value);
            }
            else
            {
                List<(StreamGroupSnapshot StreamGroup, StreamSnapshot Stream)> byName = candidateStreamGroups
                    .SelectMany(sg => sg.Streams.Select(s => (StreamGroup: sg, Stream: s)))
                    .Where(s => s.Stream.Name.Equals(streamSearch, StringComparison.OrdinalIgnoreCase))
                    .ToList();

                if (byName.Count == 0)
                {
                    return ContextResult<string>.InvalidCommand($"Stream with name '{streamSearch}' not found.");
                }
                else if (byName.Count > 1)
                {
                    // Each matching group is listed as "Name (Id)", e.g. "temp" in two groups
                    // lists both, so the user can add a stream group or pass the stream's GUID.
                    return ContextResult<string>.InvalidCommand($"Multiple streams found with name '{streamSearch}' in following stream groups: {string.Join(", ", byName.Select(s => $"{s.StreamGroup.Name} ({s.StreamGroup.Id})"))}. " +
                        $"Please specify a unique identifier or parent stream group.");
                }

                (StreamGroupSnapshot matchedStreamGroup, StreamSnapshot stream) = byName.Single();
                return ContextResult.Success(AssetIds.Stream.Format(workspaceId, matchedStreamGroup.Id, stream.Id).Value);
            }
        }
    }

    /// <summary>
    /// Unlike the stream search, a GUID that matches no sink falls through to name matching, and
    /// several sinks with the same name yield the first one instead of an error.
    /// </summary>
    public static ContextResult<Guid> ResolveEgressSinkId(string egressSinkSearch, WorkspaceSnapshot workspaceSnapshot)
    {
        if (Guid.TryParse(egressSinkSearch, out Guid egressSinkId)
            && workspaceSnapshot.EgressSinks.FirstOrDefault(es => es.Id == egressSinkId) is not null)
        {
            return ContextResult.Success(egressSinkId);
        }

        EgressSinkSnapshot? egressSinkByName = workspaceSnapshot.EgressSinks.FirstOrDefault(es => es.Name.Equals(egressSinkSearch, StringComparison.OrdinalIgnoreCase));
        if (egressSinkByName is not null)
        {
            return ContextResult.Success(egressSinkByName.Id);
        }

        return ContextResult<Guid>.InvalidCommand($"Egress sink '{egressSinkSearch}' not found.");
    }

    /// <summary>
    /// Asset formats are tried in order (workspace, stream group, stream, egress sink) and the
    /// first that parses decides the label. With a null snapshot or a missing entity, the GUID text
    /// stands in for the name.
    /// </summary>
    public static string GetAssetDisplayName(WorkspaceSnapshot? workspaceSnapshot, string assetId)
    {
        if (AssetIds.Workspace.TryParse(assetId, out _))
        {
            return "Workspace";
        }

        if (AssetIds.StreamGroup.TryParse(assetId, out _, out Guid streamGroupId))
        {
            StreamGroupSnapshot? streamGroup = workspaceSnapshot?.StreamGroups.FirstOrDefault(sg => sg.Id == streamGroupId);
            return $"Stream Group: {streamGroup?.Name ?? streamGroupId.ToString()}";
        }

        if (AssetIds.Stream.TryParse(assetId, out _, out Guid streamStreamGroupId, out Guid streamId))
        {
            StreamGroupSnapshot? streamGroup = workspaceSnapshot?.StreamGroups.FirstOrDefault(sg => sg.Id == streamStreamGroupId);
            StreamSnapshot? stream = streamGroup?.Streams.FirstOrDefault(s => s.Id == streamId);
            // Group and stream fall back independently: a known group with an unknown stream gives
            // "Stream: GroupName/" followed by the stream GUID.
            return $"Stream: {streamGroup?.Name ?? streamStreamGroupId.ToString()}/{stream?.Name ?? streamId.ToString()}";
        }

        if (AssetIds.EgressSink.TryParse(assetId, out _, out Guid egressSinkId))
        {
            EgressSinkSnapshot? egressSink = workspaceSnapshot?.EgressSinks.FirstOrDefault(es => es.Id == egressSinkId);
            return $"Egress Sink: {egressSink?.Name ?? egressSinkId.ToString()}";
        }

        // A string that parses as none of the four asset kinds is shown unchanged.
        return assetId;
    }
}
