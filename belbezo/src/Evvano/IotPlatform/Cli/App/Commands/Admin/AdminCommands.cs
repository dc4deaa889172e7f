/*
 * Declares the "admin" command tree, admin → ingress-partitioning → partition → get, with each
 * group naming its child through a nested-command attribute. The get command resolves the instance
 * context from the label in its parameters. It then builds an internal ingress management client
 * for that context, asks it for the partition info of the given global partition ID, and outputs
 * the Value of the result. If context resolution fails, a bad-parameters response carrying the
 * error is returned before any client is created.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Commands.Admin;


/// <summary>
/// Position int.MaxValue is the largest value the attribute accepts, while logout uses 2.
/// </summary>
[Name("admin")]
[TopLevel(Position = int.MaxValue)]
[Desc("Platform administration commands.")]
[Tag("admin")]
[NestedCommandGroup<AdminIngressPartitioningCommandGroup>]
public class AdminCommandGroup : ICommandGroup
{ }

[Name("ingress-partitioning")]
[Desc("Ingress partitionining management.")]
[NestedCommandGroup<AdminIngressPartitioningPartitionCommandGroup>]
public class AdminIngressPartitioningCommandGroup : ICommandGroup
{ }

[Name("partition")]
[Desc("Partition-specific task for Ingress Partitioning.")]
[NestedCommand<AdminIngressPartitioningPartitionGetCommand>]
public class AdminIngressPartitioningPartitionCommandGroup : ICommandGroup
{ }

[Name("get")]
[Desc("Get Partition Info")]
public class AdminIngressPartitioningPartitionGetCommand : IAsyncHandlingCommand<AdminIngressPartitioningPartitionGetCommand.Parameters>
{
    readonly IServiceClientFactory _serviceClientFactory;
    readonly ContextService _contextService;

    public AdminIngressPartitioningPartitionGetCommand(IServiceClientFactory serviceClientFactory, ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // InstanceLabel comes from the ConfigOverwriteParameters base class.
        var contextResult = _contextService.ResolveContext(parameters.InstanceLabel);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        // The client is created for the resolved context, so it targets the instance that the
        // label or the default selects.
        var ingresManagementApiClient = await _serviceClientFactory.CreateIngressManagementInternalAsync(contextResult.Value, cancellationToken);
        var result = await ingresManagementApiClient.GetPartitionInfoAsync(parameters.GlobalPartitionId, cancellationToken);

        return CommandResponse.Output(result.Value);
    }


    [CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// The value is passed through as typed; the expected form is event hub namespace host,
        /// event hub name and partition ID, joined by slashes.
        /// </summary>
        [Argument("global-partition-id", "Partion ID the '<ehn-name>.servicebus.windows.net/<eh-name>/<partition-id>' format.")]
        public required string GlobalPartitionId { get; init; }
    }
}
