/*
 * Generates a time-limited SAS URI for one storage container of a workspace and prints it. The
 * handler first resolves the instance and workspace from the options, and when they are omitted
 * the current selections are used. It then creates a workspace-management client for that context
 * and requests the URI with the chosen container and duration. Finally it logs the request and
 * outputs only the URI value.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;
using System.Linq.Expressions;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

/// <summary>
/// Command "generate-secure-uri"; its options are bound from the nested Parameters class.
/// </summary>
[Name("generate-secure-uri"), Desc("Generate secure URI (Azure Storage SAS URI)")]
public class WorkspaceStorageGenerateSecureUriCommand(
    IServiceClientFactory serviceClientFactory,
    ContextService contextService,
    ILogger<WorkspaceStorageGenerateSecureUriCommand> logger) : IAsyncHandlingCommand<WorkspaceStorageGenerateSecureUriCommand.Parameters>
{
    /// <summary>
    /// Each injected dependency is checked for null when the command is built, so a wiring error
    /// fails at construction rather than at run time.
    /// </summary>
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    private readonly ILogger<WorkspaceStorageGenerateSecureUriCommand> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            // A context that cannot be resolved, such as an unknown workspace or instance, is
            // reported as a parameter error, and no service call is made.
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var context = contextResult.Value;
        var client = await _serviceClientFactory.CreateWorkspaceManagementAsync(context, cancellationToken);
        // Duration! relies on the option default "365d" to supply a value when -d is not given.
        var options = new WorkspaceStorageSecureUriOptions(parameters.Container, parameters.Duration!.Value);
        var uri = await client.GetWorkspaceStorageSecureUriAsync(context.WorkspaceId, options, cancellationToken);

        // The duration is formatted back into the same unit style as the input before it is
        // logged.
        var formattedDuration = new TimeSpanParser().FormatValueCore(parameters.Duration.Value);
        _logger.LogInformation("Generated secure URI for workspace '{workspaceId}' storage container '{container}' with duration '{duration}'.", context.WorkspaceId, parameters.Container, formattedDuration);

        // Only the URI string is printed, so the output can be piped or assigned to a variable
        // directly.
        return CommandResponse.Output(uri.Value);
    }

    [CommandParameters]
    public class Parameters
    {
        [Option("workspace", Alias = "-w", Description = "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.")]
        public string? Workspace { get; init; }

        /// <summary>
        /// Without -c the Messages container is used.
        /// </summary>
        [Option("container", Alias = "-c", Description = "Workspace storage container", DefaultValue = WorkspaceStorageContainer.Messages)]
        public WorkspaceStorageContainer Container { get; init; }

        [Option("duration", Alias = "-d", Description = "Secure URI duration. Kubernetes-style format: <number><unit>, where <number> represents the numerical value of the duration, and <unit> represents the unit of time. Examples: '1h' (1 hour) , '5m' (5 minutes), '10s' (10 seconds), '2d3h30m' (2 days, 3 hours and 30 minutes)", DefaultValue = "365d")]
        public TimeSpan? Duration { get; init; }

        [Option("instance-label", Alias = "-i", Description = "Label for IoT Platform instance")]
        public string? InstanceLabel { get; init; }
    }
}
