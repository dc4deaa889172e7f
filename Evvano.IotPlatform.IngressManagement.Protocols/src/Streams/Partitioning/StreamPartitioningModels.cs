/*
 * Two plain records: a command whose partition count may be left null, and a target's required
 * partition count with a flag for whether it accepts messages.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.Partitioning;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

public record StreamPartitioningCommand
{
    /// <summary>
    /// Nullable, unlike the required count on the target record below.
    /// </summary>
    public int? PartitionCount { get; init; }
}


public record StreamTargetPartitioning
{
    public required int PartitionCount { get; init; }

    public required bool IsReadyToAcceptMessages { get; init; }
}

#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
