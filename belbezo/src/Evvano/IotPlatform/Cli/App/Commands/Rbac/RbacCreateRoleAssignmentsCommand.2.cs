/*
 * Creates a role assignment from the command line. It builds a resource identifier from the
 * options, resolves the named role and subject through the workspace management client, and sends
 * an assignment linking all three. When the subject's workspace is given by ID, that workspace is
 * also fetched, only so its name can appear in the closing message. The remote calls run one after
 * another, each awaited before the next.
 */
using System.ComponentModel;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Formatters;
using Evvano.IotPlatform.WorkspaceManagement.Http;
using Evvano.IotPlatform.WorkspaceManagement.Protocols;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[CommandGroup("rbac")]
public class RbacCreateRoleAssignmentsCommand(AppContext appContext) : ICommand<RbacCreateRoleAssignmentsCommand.Parameters>
{

    /// <summary>
    /// Taken once from the application context when the command is constructed, and used for every
    /// remote call below.
    /// </summary>
    private WorkspaceManagementClient WorkspaceManagementClient { get; } = appContext.WorkspaceManagementClient;

    /// <summary>
    /// Bound from command-line options: SubjectId and Role are required, while the resource options
    /// are optional and feed the resource identifier.
    /// </summary>
    public class Parameters
    {
        [Description("ID of the subject to assign the role to.")]
        public required string SubjectId { get; init; }

        [Description("Role to assign.")]
        public required string Role { get; init; }

        [Description("Asset to assign the role for.")]
        public string? AssetId { get; init; }

        [Description("Stream group name or id to assign the role for.")]
        public string? StreamGroup { get; init; }

        [Description("Stream name or id to assign the role for.")]
        public string? Stream { get; init; }

        [Description("Egress sink name or id to assign the role for.")]
        public string? EgressSink { get; init; }

        [Description("Label for IoT Platform instance")]
        [Alias("-i")]
        public string? InstanceLabel { get; init; }

        [Description("Workspace ID / Name")]
        [Alias("-w")]
        public string? Workspace { get; init; }
    }

    public async Task ExecuteAsync(Parameters parameters, CancellationToken cancellationToken = default)
    {
        // Built before any remote call, so the same value is sent in the assignment and shown in
        // the success message.
        var resourceIdentifier = parameters.BuildResourceIdentifier();
        
        await ConsoleWriter.WriteAsync(
            $"Creating new role assignment for role '{parameters.Role}' and subject '{parameters.SubjectId}'...",
            cancellationToken);

        // The role and subject are looked up by the strings given, and their resolved Identifier
        // values, not the raw input, go into the assignment.
        var role = await WorkspaceManagementClient.RoleManager.GetAsync(parameters.Role, cancellationToken);
        var subject = await WorkspaceManagementClient.SubjectManager.GetAsync(parameters.SubjectId, cancellationToken);
        
        var workspaceName = string.Empty;
        // Only the Id case of the subject's workspace identifier triggers a lookup. In any other
        // case workspaceName stays empty and the message prints ''.
        if (subject.WorkspaceIdentifier is WorkspaceIdentifier.Id wkId)
        {
               var workspace = await WorkspaceManagementClient.WorkspaceManager.GetAsync(wkId.Value, cancellationToken);
               workspaceName = workspace.Name;
        }

        var assignment = RoleAssignmentInfo.Create(resourceIdentifier, subject.Identifier, role.Identifier);
        
        await WorkspaceManagementClient.RoleAssignmentManager.CreateAsync(assignment, cancellationToken);
        
        await ConsoleWriter.WriteAsync($"Assignment for role '{parameters.Role}' and subject '{parameters.SubjectId}' " +
                                       $"was successfully created on resource '{resourceIdentifier}' " +
                                       $"in workspace '{workspaceName}'.", cancellationToken);
    }
}
