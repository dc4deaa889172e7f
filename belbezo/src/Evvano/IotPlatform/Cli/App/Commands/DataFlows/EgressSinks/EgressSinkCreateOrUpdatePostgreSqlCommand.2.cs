/*
 * Creates or updates a PostgreSQL egress sink, following the same path as the OpenTelemetry
 * command: parameter check, tenant resolution, workspace resolution within that tenant, model
 * mapping, then a single service call. The only sink-specific data is the connection string, which
 * is copied unchanged into PostgreSqlEgressSinkCreateOrUpdateModel.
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
    using Evvano.ServiceSdk.Models.Postgres;

    public class EgressSinkCreateOrUpdatePostgreSqlCommand(
        IWorkspaceClient _workspaceClient,
        ITenantScopeResolver _tenantScopeResolver,
        IWorkspaceResolver _workspaceResolver,
        IAppLogger _logger,
        IEgressSinkService _egressSinkService) : BaseResourceCommand<EgressSinkCreateOrUpdatePostgreSqlCommand.Parameters>, ICommandHandler<EgressSinkCreateOrUpdatePostgreSqlCommand.Parameters>
    {
        public async Task<int> ExecuteAsync(Parameters parameters, CancellationToken cancellationToken)
        {
            // Runs before every await, so its handling of the parameters comes before any resolver
            // or service call.
            CheckParameters(parameters);

            // The resolved tenant id, wrapped in TenantScope, is needed both to look up the
            // workspace and to address the sink.
            var scope = new TenantScope(await _tenantScopeResolver.TryResolveTenantIdAsync(cancellationToken));
            var workspace = await _workspaceResolver.ResolveWorkspaceAsync(scope.TenantId, parameters.Workspace, cancellationToken);

            // ConnectionString is copied as text with no parsing here. IsEnabled and InstanceLabel
            // stay null when their options are omitted.
            var egressSink = new PostgreSqlEgressSinkCreateOrUpdateModel
            {
                Name = parameters.Name,
                Description = parameters.Description,
                IsEnabled = parameters.IsEnabled,

                ConnectionString = parameters.ConnectionString,

                InstanceLabel = parameters.InstanceLabel
            };

            // Exceptions from the service propagate, so 0 is returned only when the call
            // completes.
            await _egressSinkService.CreateOrUpdateEgressSinkAsync(scope.TenantId, workspace.WorkspaceId, egressSink, cancellationToken);

            return 0;
        }

        /// <summary>
        /// Name is the positional argument and the rest are options. Description comes from
        /// BaseResourceParameters.
        /// </summary>
        [Zenbedex.System.CommandLine.Generated.CommandParameters]
        public class Parameters : BaseResourceParameters
        {
            [Argument(Name = "name", Description = "Egress Sink name")]
            public required string Name { get; set; }

            [Option(
                Name = "connectionString",
                Aliases = ["-c"],
                Rank = 16,
                HelpName = "string",
                Description = "[Config] Connection string to PostgreSQL")]
            public required string? ConnectionString { get; set; }

            /// <summary>
            /// Nullable, so an omitted option is passed on as null and differs from an explicit
            /// '--is-enabled false'.
            /// </summary>
            [Option(
                Name = "is-enabled",
                Aliases = ["-e"],
                Rank = 23,
                Description = "Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.")]
            public bool? IsEnabled { get; set; }

            [Option(
                Name = "instanceLabel",
                Aliases = ["-i"],
                Rank = 24,
                HelpName = "string",
                Description = "Label for IoT Platform instance")]
            public string? InstanceLabel { get; set; }

            /// <summary>
            /// The workspace resolver looks this text up within the tenant before the model is
            /// sent.
            /// </summary>
            [Option(
                Name = "workspace",
                Aliases = ["-w"],
                Rank = 25,
                HelpName = "string",
                Description = "Workspace ID / Name"
            )]
            public required string? Workspace { get; set; }
        }
    }
}
