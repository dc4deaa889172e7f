/*
 * Converts the egress sink kind enum read from the command line into the protocol enum used by the
 * ingress management client, mapping each member to the member of the same name.
 */
using Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.Models;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.Mappers;

static class EnumsMapper
{
    public static EgressSinkKind ToProtocol(this EgressSinkKindRead kind)
    {
        // The switch has no discard arm, so a value outside the six listed, such as an undefined
        // integer cast to the enum, throws SwitchExpressionException.
        return kind switch
        {
            EgressSinkKindRead.AzureServiceBus => EgressSinkKind.AzureServiceBus,
            EgressSinkKindRead.AzureEventHub => EgressSinkKind.AzureEventHub,
            EgressSinkKindRead.Sql => EgressSinkKind.Sql,
            EgressSinkKindRead.Otel => EgressSinkKind.Otel,
            EgressSinkKindRead.Delta => EgressSinkKind.Delta,
            EgressSinkKindRead.PlatformStream => EgressSinkKind.PlatformStream,
        };
    }
}
