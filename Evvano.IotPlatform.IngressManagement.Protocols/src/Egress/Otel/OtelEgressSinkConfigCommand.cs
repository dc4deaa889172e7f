using System;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;

/// <summary>
/// Partial-update form of OtelEgressSinkConfig: every member is nullable, and a null member carries
/// no value. Unlike the stored config, basic auth here carries the password too.
/// </summary>
public record OtelEgressSinkConfigCommand
{
    public Uri? Endpoint { get; init; }

    public BasicAuthConfig? BasicAuth { get; init; }

    public record BasicAuthConfig
    {
        public string? Username { get; init; }

        public string? Password { get; init; }
    }
}
