/*
 * Summarises an egress sink for listing by name, workspace and kind, all required at
 * initialization.
 */
using System;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public record EgressSinkListItem
{
    public required string Name
    {
        get; init;
    }

    public required Guid WorkspaceId
    {
        get; init;
    }

    public required EgressSinkKind Kind
    {
        get; init;
    }

    /// <summary>
    /// Getter-only with a fixed initializer, so it always reads "V2".
    /// </summary>
    [Obsolete("Ingress has been consolidated to V2 only.")]
    public string IngressVersion { get; } = "V2";
}
