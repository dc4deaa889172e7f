/*
 * Lists the egress sinks of the resolved workspace, optionally narrowed to one kind, and prints
 * each as just its name and kind. The handler first resolves the instance and workspace context
 * and returns bad parameters if that fails. It then creates an ingress management client and
 * converts the optional CLI kind to the protocol enum through EnumsMapper. Finally it maps every
 * returned item through FormatSink.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.Mappers;
using Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.Models;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Name("list")]
[Desc("List Egress Sinks")]
public class EgressSinkListCommand(IServiceClientFactory serviceClientFactory, ContextService contextService) : IAsyncHandlingCommand<EgressSinkListCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters(contextResult.Error);
        }

        var client = await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        // Without --kind, the null-conditional leaves protocolKind null, and that null is passed
        // to ListEgressSinksAsync. With '-k Sql' it becomes EgressSinkKind.Sql.
        var protocolKind = parameters.Kind?.ToProtocol();
        var result = await client.ListEgressSinksAsync(protocolKind, cancellationToken);

        // Select is deferred, so FormatSink runs only when the output enumerates the sequence, not
        // at this line.
        var sinks = result.Value.Select(FormatSink);

        return CommandResponse.Output(sinks);
    }

    /// <summary>
    /// Projects each item to an anonymous object, so the output holds only Name and Kind.
    /// </summary>
    private static object FormatSink(EgressSinkListItem sink) =>
        new
        {
            sink.Name,
            sink.Kind,
        };

    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        [Option("kind", Alias = "-k", Description = "Kind")]
        public EgressSinkKindRead? Kind { get; init; }
    }
}
