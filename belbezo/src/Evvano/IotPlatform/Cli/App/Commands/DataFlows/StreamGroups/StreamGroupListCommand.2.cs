/*
 * Lists the stream groups returned for the resolved context. It uses the shared
 * ConfigOverwriteParameters for the instance label and workspace and returns a bad-parameters
 * response if context resolution fails. Otherwise it prints the list returned by the
 * ingress-management client.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

[Name("list")]
[Desc("List Stream Group")]
public class StreamGroupListCommand : IAsyncHandlingCommand<ConfigOverwriteParameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public StreamGroupListCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    }

    public async Task<CommandResponse> HandleAsync(ConfigOverwriteParameters parameters, CancellationToken cancellationToken)
    {
        var context = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);

        if (!context.IsSuccess)
        {
            return CommandResponse.BadParameters<ConfigOverwriteParameters>(context.Error!);
        }

        var serviceClient = await _serviceClientFactory.CreateIngressManagementAsync(context.Value!, cancellationToken);

        // The call takes no filter or paging arguments, and response.Value goes to output as
        // returned.
        var response = await serviceClient.ListStreamGroupsAsync(cancellationToken);

        // ForEach applies the hide rule to each item, so IngressVersion is dropped from every
        // listed stream group.
        var outputTransformer = OutputTransformer
            .ForEach(response.Value)
            .HideProperty(v => v.IngressVersion);

        return CommandResponse.Output(
            response.Value,
            transformer: outputTransformer);
    }
}
