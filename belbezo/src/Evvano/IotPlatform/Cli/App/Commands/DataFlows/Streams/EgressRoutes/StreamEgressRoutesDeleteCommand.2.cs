/*
 * Deletes one egress route, addressed by three names: the stream group, the stream inside it, and
 * the route on that stream. HandleAsync resolves the instance and workspace context and returns a
 * parameter error if that fails. Otherwise it builds the ingress management client from the
 * context, sends the delete, and prints a confirmation naming all three parts.
 */
using Zenbedex.System.CommandLine.Commands;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Sdk;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Name("delete"), Desc("Delete Egress Route")]
public class StreamEgressRoutesDeleteCommand : IAsyncHandlingCommand<StreamEgressRoutesDeleteCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public StreamEgressRoutesDeleteCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        ContextResult<CommandContextWithWorkspace> contextResult = await _contextService.ResolveContextAsync(
            parameters.InstanceLabel,
            parameters.Workspace,
            cancellationToken);

        // Nothing is sent when the context cannot be resolved; the resolver's error is returned as
        // a parameter error instead.
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        IngressManagementClientForWorkspace ingressClient =
            await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        // The names go in nesting order: group, then stream, then route. The call's result is not
        // inspected, so the confirmation is reached only if it returns without throwing.
        await ingressClient.DeleteEgressRouteAsync(
            parameters.StreamGroupName,
            parameters.StreamName,
            parameters.EgressRouteName,
            cancellationToken);

        // Example: route r1 on stream s1 in group g1 prints "Egress Route 'r1' for Stream 's1' in
        // Stream Group 'g1' deleted successfully."
        return CommandResponse.Output($"Egress Route '{parameters.EgressRouteName}' for Stream '{parameters.StreamName}' in Stream Group '{parameters.StreamGroupName}' deleted successfully.");
    }

    [Zenbedex.System.CommandLine.Commands.Parameters.CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        /// <summary>
        /// Unlike the stream group commands, which take the name as a positional argument, all
        /// three names here are required named options with the short aliases -g, -s and -n.
        /// </summary>
        [Zenbedex.System.CommandLine.Commands.Parameters.Option("stream-group-name", Alias = "-g", Description = "Stream Group name")]
        public required string StreamGroupName { get; init; }

        [Zenbedex.System.CommandLine.Commands.Parameters.Option("stream-name", Alias = "-s", Description = "Stream name")]
        public required string StreamName { get; init; }

        [Zenbedex.System.CommandLine.Commands.Parameters.Option("egress-route-name", Alias = "-n", Description = "Egress Route name")]
        public required string EgressRouteName { get; init; }
    }
}
