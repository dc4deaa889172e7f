/*
 * Turns the create-or-update command line into one stream group request for the workspace's
 * ingress management service. HandleAsync first resolves the instance and workspace context and
 * builds a client from it. It then maps the storage options and the default stream options onto
 * the request properties and sends the request under the given name. Finally it logs whether the
 * group was updated or created and prints the returned group with two version properties hidden,
 * while Parameters declares the options and the validation rules that tie them together.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Sdk;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups;

[Name("create-or-update", Alias = "cu"), Desc("Create/Update Stream Group")]
public class StreamGroupCreateOrUpdateCommand : IAsyncHandlingCommand<StreamGroupCreateOrUpdateCommand.Parameters>
{
    /// <summary>
    /// Asked for an ingress management client on each call, using the context resolved for that
    /// call.
    /// </summary>
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<StreamGroupCreateOrUpdateCommand> _logger;

    public StreamGroupCreateOrUpdateCommand(
        IServiceClientFactory serviceClientFactory,
        ContextService contextService,
        ILogger<StreamGroupCreateOrUpdateCommand> logger)
    {
        // Each dependency is checked once here so HandleAsync can use the fields without null
        // checks; a missing one fails construction with ArgumentNullException.
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // InstanceLabel and Workspace are inherited from ConfigOverwriteParameters; resolution
        // must succeed before any client is built, because the client is created from the resolved
        // context.
        ContextResult<CommandContextWithWorkspace> contextResult = await _contextService.ResolveContextAsync(
            parameters.InstanceLabel,
            parameters.Workspace,
            cancellationToken);

        if (!contextResult.IsSuccess)
        {
            // A failed resolution is reported as a parameter error carrying the resolver's
            // message, and no request is sent.
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        IngressManagementClientForWorkspace client =
            await _serviceClientFactory.CreateIngressManagementAsync(contextResult.Value, cancellationToken);

        // Stays null when no storage option is given, so the request then carries no storage
        // setting at all.
        IngressManagement.Protocols.StreamsGroups.StreamGroupStorageCommand? storage = null;

        // The branches are tried in a fixed order and the first match wins: workspace storage,
        // then connection string, then blob service URI, then no storage. For the nullable flags
        // only true counts, so a flag given as false behaves as if it were absent.
        if (parameters.UseWorkspaceStorage is true)
        {
            storage = new IngressManagement.Protocols.StreamsGroups.StreamGroupStorageCommand
            {
                UseWorkspaceStorage = true
            };
        }
        else if (parameters.CustomStorageConnectionString is not null)
        {
            // A connection string selects custom storage that is authenticated with a shared
            // access key.
            storage = new IngressManagement.Protocols.StreamsGroups.StreamGroupStorageCommand
            {
                Custom = new IngressManagement.Protocols.Streams.Storage.StreamStorageConfigCommand
                {
                    SharedAccessKey = new IngressManagement.Protocols.Streams.Storage.SharedAccessKeyConfigCommand
                    {
                        ConnectionString = parameters.CustomStorageConnectionString
                    }
                }
            };
        }
        else if (parameters.CustomStorageBlobServiceUri is not null)
        {
            // A blob service URI selects custom storage that is authenticated through Microsoft
            // Entra ID instead of a key.
            storage = new IngressManagement.Protocols.StreamsGroups.StreamGroupStorageCommand
            {
                Custom = new IngressManagement.Protocols.Streams.Storage.StreamStorageConfigCommand
                {
                    MicrosoftEntraId = new IngressManagement.Protocols.Streams.Storage.MicrosoftEntraIdConfigCommand
                    {
                        BlobServiceUri = parameters.CustomStorageBlobServiceUri,
                    }
                }
            };
        }
        else if (parameters.NoStorage is true)
        {
            storage = new IngressManagement.Protocols.StreamsGroups.StreamGroupStorageCommand
            {
                NoStorage = true
            };
        }

        // Three outcomes: the without-default-stream flag gives Disabled(), a name gives
        // Enabled(name), and neither leaves null. For example, --default-stream telemetry yields
        // Enabled("telemetry"); if both the name and the flag were set, the flag would win here.
        var defaultStream = parameters.WithoutDefaultStream is true
            ? IngressManagement.Protocols.StreamsGroups.StreamGroupDefaultStream.Disabled()
            : parameters.DefaultStreamName is null
            ? null
            : IngressManagement.Protocols.StreamsGroups.StreamGroupDefaultStream.Enabled(
                parameters.DefaultStreamName);

        var command = new IngressManagement.Protocols.StreamsGroups.StreamGroupCommand
        {
            Properties = new IngressManagement.Protocols.StreamsGroups.StreamGroupPropertiesCommand
            {
                DefaultStream = defaultStream,
                Storage = storage,
            }
        };

        // The same call serves both create and update; the status code of the response tells which
        // one happened.
        var response = await client.CreateOrUpdateStreamGroupAsync(
            parameters.StreamGroupName,
            command,
            cancellationToken);
        // 200 means an existing group was replaced and 201 means a new one was made; any other
        // status logs nothing, and the response is still printed below.
        if (response.StatusCode == System.Net.HttpStatusCode.OK)
        {
            _logger.LogInformation("Stream Group '{StreamGroupName}' updated.", parameters.StreamGroupName);
        }
        else if (response.StatusCode == System.Net.HttpStatusCode.Created)
        {
            _logger.LogInformation("Stream Group '{StreamGroupName}' created.", parameters.StreamGroupName);
        }

        // Version and IngressVersion are left out of the printed group; every other property of
        // the returned value is shown as is.
        var firmwareTransformer = 
            Zenbedex.System.CommandLine.Output.OutputTransformer.For(response.Value)
            .HideProperty(v => v.Version)
            .HideProperty(v => v.IngressVersion);

        return CommandResponse.Output(response.Value, null, null, firmwareTransformer);
    }

    [Zenbedex.System.CommandLine.Commands.Parameters.CommandParameters]
    public class Parameters : ConfigOverwriteParameters, IValidatableParameters<Parameters>
    {
        /// <summary>
        /// Positional argument naming the stream group that the request targets.
        /// </summary>
        [Argument("name", "Stream Group name")]
        public required string StreamGroupName { get; init; }

        [Zenbedex.System.CommandLine.Commands.Parameters.Option("use-workspace-storage", Description = "Use parent workspace's storage as storage for this stream group.")]
        public bool? UseWorkspaceStorage { get; init; }

        [Zenbedex.System.CommandLine.Commands.Parameters.Option("connection-string", Description = "Connection string for the storage account to use instead of the one inherited from the workspace.")]
        public string? CustomStorageConnectionString { get; init; }

        [Zenbedex.System.CommandLine.Commands.Parameters.Option("blob-service-uri", Description = "The Blob Storage service URI for the storage to use instead of the one inherited from the workspace. The platform will authenticate with Microsoft Entra ID using the platform service principal. This requires the platform service principal to have both the 'Storage Blob Data Contributor' and 'Storage Blob Data Reader' roles assigned.")]
        public string? CustomStorageBlobServiceUri { get; init; }

        [Zenbedex.System.CommandLine.Commands.Parameters.Option("no-storage", Description = "Do not use any storage for this stream group.")]
        public bool? NoStorage { get; init; }

        [Zenbedex.System.CommandLine.Commands.Parameters.Option("default-stream", Description = "Set default Stream name for Stream Group.")]
        public string? DefaultStreamName { get; init; }

        [Zenbedex.System.CommandLine.Commands.Parameters.Option("without-default-stream", Description = "Do not use default Stream for Stream Group.")]
        public bool? WithoutDefaultStream { get; init; }

        /// <summary>
        /// DefaultStreamName and WithoutDefaultStream are checked as a pair, and the four storage
        /// options share one rule with the message shown; when several storage options still reach
        /// HandleAsync, its ordered branches decide which one is used.
        /// </summary>
        public void Validate(Validator<Parameters> validator)
        {
            validator.ValueXorFlag(p => p.DefaultStreamName, p => p.WithoutDefaultStream);
            validator.OneOrNone("Only one storage option should be provided.",
                p => p.CustomStorageConnectionString,
                p => p.CustomStorageBlobServiceUri,
                p => p.UseWorkspaceStorage,
                p => p.NoStorage);
        }
    }
}
