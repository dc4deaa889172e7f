/*
 * Creates or updates an OpenTelemetry egress sink in a workspace from command-line input.
 * ExecuteAsync first runs the parameter check. It then resolves the tenant, then the workspace
 * within that tenant. Finally it maps the bound Parameters onto an
 * OpenTelemetryEgressSinkCreateOrUpdateModel and hands it to the egress sink service. The steps
 * must run in this order, because the workspace lookup needs the tenant id and the service call
 * needs both ids.
 */
namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Zenbedex.System.CommandLine;
    using Zenbedex.System.CommandLine.Commands;
    using Zenbedex.System.CommandLine.Generated;
    using Evvano.Authorization.Permissions;
    using Evvano.IotPlatform.Cli.App.Services.DataFlows.EgressSinks;
    using Evvano.IotPlatform.Cli.App.Services.NameResolution;
    using Evvano.IotPlatform.WorkspaceManagement.Sdk;
    using Evvano.ServiceSdk.Models.OpenTelemetry;

    public class EgressSinkCreateOrUpdateOtelCommand(
        IWorkspaceClient _workspaceClient,
        ITenantScopeResolver _tenantScopeResolver,
        IWorkspaceResolver _workspaceResolver,
        IAppLogger _logger,
        IEgressSinkService _egressSinkService) : BaseResourceCommand<EgressSinkCreateOrUpdateOtelCommand.Parameters>, ICommandHandler<EgressSinkCreateOrUpdateOtelCommand.Parameters>
    {
        public async Task<int> ExecuteAsync(Parameters parameters, CancellationToken cancellationToken)
        {
            // Runs ahead of every await, so whatever it does with the parameters happens before
            // any resolver or service call.
            CheckParameters(parameters);

            // The tenant id is wrapped in a TenantScope, and its TenantId is passed to both the
            // workspace lookup and the final service call.
            var scope = new TenantScope(await _tenantScopeResolver.TryResolveTenantIdAsync(cancellationToken));
            // The workspace option text is resolved within the tenant, and only the WorkspaceId of
            // the result is used afterwards.
            var workspace = await _workspaceResolver.ResolveWorkspaceAsync(scope.TenantId, parameters.Workspace, cancellationToken);

            // BasicAuth is null only when both the username and password options are absent. If
            // either one is given, a BasicAuth is built from both values as supplied.
            var egressSink = new OpenTelemetryEgressSinkCreateOrUpdateModel
            {
                Name = parameters.Name,
                Description = parameters.Description,
                IsEnabled = parameters.IsEnabled,

                TargetEndpoint = parameters.Endpoint,
                BasicAuth = parameters.BasicAuthUsername is null && parameters.BasicAuthPassword is null
                ? null
                : new BasicAuth
                {
                    Username = parameters.BasicAuthUsername!,
                    Password = parameters.BasicAuthPassword!
                },

                InstanceLabel = parameters.InstanceLabel
            };

            // Any exception from the service propagates out of ExecuteAsync, so 0 is returned only
            // after this call completes.
            await _egressSinkService.CreateOrUpdateEgressSinkAsync(scope.TenantId, workspace.WorkspaceId, egressSink, cancellationToken);

            return 0;
        }

        /// <summary>
        /// Description, used in ExecuteAsync but not declared here, is inherited from
        /// BaseResourceParameters.
        /// </summary>
        [Zenbedex.System.CommandLine.Generated.CommandParameters]
        public class Parameters : BaseResourceParameters
        {
            [Argument(Name = "name", Description = "Egress Sink name")]
            public required string Name { get; set; }

            [Option(
                Name = "endpoint",
                Rank = 1,
                HelpName = "Uri",
                Description = "Target OTLP endpoint. Can include port. Only 'https:' scheme is supported.")]
            public required Uri Endpoint { get; set; }

            [Option(
                Name = "basicAuthUsername",
                Rank = 2,
                Description = "Basic auth username for the target OTLP endpoint.")]
            public string? BasicAuthUsername { get; set; }

            [Option(
                Name = "basicAuthPassword",
                Rank = 3,
                Description = "Basic auth password for the target OTLP endpoint.")]
            public string? BasicAuthPassword { get; set; }

            /// <summary>
            /// Nullable, so an omitted option reaches the model as null rather than as false.
            /// </summary>
            [Option(
                Name = "is-enabled",
                Aliases = ["-e"],
                Rank = 4,
                Description = "Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.")]
            public bool? IsEnabled { get; set; }

            [Option(
                Name = "instanceLabel",
                Aliases = ["-i"],
                Rank = 5,
                HelpName = "string",
                Description = "Label for IoT Platform instance")]
            public string? InstanceLabel { get; set; }

            [Option(
                Name = "workspace",
                Aliases = ["-w"],
                Rank = 6,
                HelpName = "string",
                Description = "Workspace ID / Name"
            )]
            public required string? Workspace { get; set; }
        }
    }
}
