/*
 * Makes a configured instance the default inside a config transaction and reports its account and
 * current workspace. HandleAsync opens the transaction and checks that the label exists. If the
 * instance has a current workspace, it resolves a context and calls FindWorkspaceAsync, which
 * checks the stored id. Commit is called on success, and also before a session-expiry exception is
 * rethrown. The unconfigured-instance and failed-context paths return without calling Commit.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Exceptions;
using Evvano.IotPlatform.Cli.App.Instances;
using Evvano.IotPlatform.Cli.App.Instances.Models;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.WorkspaceManagement.Sdk;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances
{
    [Name("use")]
    [Desc("Set default instance")]
    public class InstanceUseCommand : IAsyncHandlingCommand<InstanceUseCommand.Parameters>
    {
        private readonly ConfigService _configService;
        private readonly ContextService _contextService;
        private readonly IServiceClientFactory _serviceClientFactory;
        private readonly Microsoft.Extensions.Logging.ILogger<InstanceUseCommand> _logger;

        internal const string CommandSignature = "belbezo instance use";

        public InstanceUseCommand(
            ConfigService configService, 
            ContextService contextService, 
            IServiceClientFactory serviceClientFactory,
            Microsoft.Extensions.Logging.ILogger<InstanceUseCommand> logger
        )
        {
            _configService = configService;
            _contextService = contextService;
            _serviceClientFactory = serviceClientFactory;
            _logger = logger;
        }

        public async Task<CommandResponse> HandleAsync(
            Parameters parameters, 
            CancellationToken cancellationToken
        )
        {
            var instanceLabel = parameters.InstanceLabel;

            // Nothing done through this operation is persisted by this method until Commit is
            // called, so the early returns below leave the config uncommitted.
            var operation = _configService.BeginTransaction();

            Instance? instance = operation.FindInstance(instanceLabel);

            if(instance is null) 
            {
                return CommandResponse.Error("Instance not configured.");
            }

            // The default is set before the workspace lookup, so the session-expiry handler below
            // can still commit it.
            operation.SetDefaultInstance(instanceLabel);

            StringBuilder messageBuilder = new();
            messageBuilder.AppendLine($"Instance '{instanceLabel}' successfully set as default instance.");

            if(instance.DefaultAccount is not null)
            {
                messageBuilder.AppendLine($"Account for the instance is configured to '{instance.DefaultAccount.GetDisplayId()}'.");
            }

            if(instance.CurrentWorkspace is not null) 
            {
                // The context is resolved for the label being set, not for whatever instance was
                // the default before.
                ContextResult<CommandContext> contextResult = _contextService.ResolveContext(instanceLabel);

                if(!contextResult.IsSuccess)
                {
                    // This return skips Commit, so the new default is not committed here even
                    // though SetDefaultInstance was already called.
                    return CommandResponse.BadParameters<Parameters>(contextResult.Error);
                }

                try
                {
                    var workspaceDetails = await FindWorkspaceAsync(instance.CurrentWorkspace, contextResult.Value, cancellationToken);
                    if(workspaceDetails is null)
                    {
                        // FindWorkspaceAsync returns null only when the stored workspace id is not
                        // a valid GUID, so that id is dropped and no workspace line is added.
                        operation.ForgetCurrentWorkspace(instanceLabel);
                    }
                    else if(workspaceDetails.Value.workspaceName is null)
                    {
                        // The name is null when the id was not found in the user's workspace list,
                        // so only the id is shown.
                        messageBuilder.AppendLine($"Current workspace is set to '{workspaceDetails.Value.workspaceId}'.");
                    }
                    else
                    {
                        messageBuilder.AppendLine($"Current workspace is set to '{workspaceDetails.Value.workspaceName}' ({workspaceDetails.Value.workspaceId}).");
                    }
                    
                } 
                catch(SessionExpiredEvvanoAuthException) 
                {
                    // We want to commit the change so that the user does not have to set --instance argument subsequently. 
                    _logger.LogWarning("Obtaining token failed but current instance set to {instance} in the config.", instanceLabel);
                    // Committing before the bare throw keeps the new default while rethrowing the
                    // original exception with its stack trace.
                    operation.Commit();
                    throw;
                }
            }

            operation.Commit();
            return CommandResponse.Output(messageBuilder.ToString());
        }

        private async Task<(Guid workspaceId, string? workspaceName)?> FindWorkspaceAsync(string workspaceIdStr, CommandContext context, CancellationToken cancellationToken) 
        {
            // For example, "abc" fails to parse and yields null, while any well-formed GUID string
            // continues.
            var workspaceIdParseSuccessful = Guid.TryParse(workspaceIdStr, out var workspaceId);
            if(!workspaceIdParseSuccessful) 
            {
                return null;
            }

            // The default workspace is answered locally without creating a client or calling the
            // service.
            if(workspaceId == ContextService.DefaultWorkspaceId) 
            {
                return (ContextService.DefaultWorkspaceId, ContextService.DefaultWorkspaceName);
            }

            WorkspaceManagementClient workspaceManagementClient = await _serviceClientFactory.CreateWorkspaceManagementAsync(context, cancellationToken);

            var workspaceList = await workspaceManagementClient.ListMyWorkspacesAsync(cancellationToken);

            // SingleOrDefault throws if more than one listed workspace has this id.
            var workspace = workspaceList.Value.SingleOrDefault(w => w.WorkspaceId == workspaceId);

            // An id missing from the list still yields a tuple, so the caller keeps the workspace
            // and prints only its id.
            return (workspaceId, workspace?.DisplayName);
        }

        [CommandParameters]
        public class Parameters
        {
            /// <summary>
            /// The label must match an instance already in the config, or HandleAsync returns
            /// "Instance not configured."
            /// </summary>
            [Argument("instance-label", "Label of the existing instance to use.")]
            public required string InstanceLabel { get; init; }
        }

    }
}
