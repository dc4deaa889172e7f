/*
 * Fetches one stream group by name and prints it. HandleAsync resolves the instance and workspace
 * context and stops with a parameter error if that fails. Otherwise it creates the ingress
 * management client from the context, reads the group, and prints it through a transformer that
 * hides one property.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Sdk;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

[Name("get"), Desc("Get Stream Group")]
public class StreamGroupGetCommand : IAsyncHandlingCommand<StreamGroupGetCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;

    public StreamGroupGetCommand(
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

        // A failed context resolution is returned as a parameter error before any service call is
        // made.
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        IngressManagementClientForWorkspace client =
            await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        // The group name is passed through unchanged, and the status code of the response is not
        // checked here.
        var response = await client.GetStreamGroupAsync(parameters.StreamGroupName, cancellationToken);
        // Only IngressVersion is hidden; create-or-update also hides Version, but here the group's
        // Version stays visible in the printed output.
        var firmwareTransformer =
            Zenbedex.System.CommandLine.Output.OutputTransformer.For(response.Value)
            .HideProperty(v => v.IngressVersion);

        return CommandResponse.Output(response.Value, null, null, firmwareTransformer);
    }

    [Zenbedex.System.CommandLine.Commands.Parameters.CommandParameters]
    public class Parameters : ConfigOverwriteParameters
    {
        [Argument("name", "Stream Group name")]
        public required string StreamGroupName { get; init; }
    }
}
