/*
 * Egress sink destination kinds, plus a separate enum of sink protocol versions.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public enum EgressSinkKind
{ 
    AzureServiceBus,

    AzureEventHub,

    Sql,

    Otel,

    Delta,

    PlatformStream,
}

public enum EgressSinkProtocolVersion
{
    V1,
    V2,
    Mixed
}
