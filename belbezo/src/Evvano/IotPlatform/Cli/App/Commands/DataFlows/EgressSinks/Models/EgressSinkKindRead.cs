/*
 * Sink kinds reported on read; this adds Otel, Delta and PlatformStream to the three creatable
 * kinds.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.Models;

public enum EgressSinkKindRead
{
    AzureEventHub,
    AzureServiceBus,
    Sql,
    Otel,
    Delta,
    PlatformStream
}
