/*
 * Holds the Otel sink's required endpoint URI and the username used for its basic auth.
 */
using System;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Otel;

public record OtelEgressSinkConfig
{
    public required Uri Endpoint { get; init; }

    public required BasicAuthConfig BasicAuth { get; init; }

    public record BasicAuthConfig
    {
        public required string Username { get; init; }
    }
}
