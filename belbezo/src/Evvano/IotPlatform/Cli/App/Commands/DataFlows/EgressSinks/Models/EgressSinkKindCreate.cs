/*
 * Sink kinds accepted on creation, a subset of EgressSinkKindRead's members.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.Models;

public enum EgressSinkKindCreate
{
    AzureEventHub,
    AzureServiceBus,
    Sql
}
