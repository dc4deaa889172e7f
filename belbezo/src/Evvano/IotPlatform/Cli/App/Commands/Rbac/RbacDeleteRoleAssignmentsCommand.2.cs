/*
 * Deletes a role assignment from the command line by building the same kind of assignment the
 * create command sends: a resource identifier from the options plus the resolved role and subject
 * identifiers. The subject's workspace is fetched only when it is given by ID, and only for its
 * name in the closing message.
 */
using System.ComponentModel;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Formatters;
using Evvano.IotPlatform.WorkspaceManagement.Http;
using Evvano.IotPlatform.WorkspaceManagement.Protocols;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[CommandGroup("rbac")]
public class RbacDeleteRoleAssignmentsCommand(AppContext appContext) : ICommand<RbacDeleteRoleAssignmentsCommand.Parameters>
{
    /// <summary>
    /// Read from the application context once at construction and reused for the role, subject,
    /// workspace and assignment calls.
    /// </summary>
    private WorkspaceManagementClient WorkspaceManagementClient { get; } = appContext.WorkspaceManagementClient;
    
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
        // Computed first so the identifier passed to DeleteAsync matches the one reported
        // afterwards.
        var resourceIdentifier = parameters.BuildResourceIdentifier();
        
        await ConsoleWriter.WriteAsync(
            $"Deleting role assignment with role '{parameters.Role}' and subject '{parameters.SubjectId}'...", 
            cancellationToken);

        var role = await WorkspaceManagementClient.RoleManager.GetAsync(parameters.Role, cancellationToken);
        // Both lookups finish before the assignment is built, since it needs the resolved
        // Identifier of each rather than the strings typed by the user.
        var subject = await WorkspaceManagementClient.SubjectManager.GetAsync(parameters.SubjectId, cancellationToken);

        var workspaceName = string.Empty;
        // For a subject whose workspace identifier is not the Id case, no workspace is fetched and
        // the message names workspace ''.
        if (subject.WorkspaceIdentifier is WorkspaceIdentifier.Id wkId)
        {
               var workspace = await WorkspaceManagementClient.WorkspaceManager.GetAsync(wkId.Value, cancellationToken);
               workspaceName = workspace.Name;
        }

        var assignment = RoleAssignmentInfo.Create(resourceIdentifier, subject.Identifier, role.Identifier);

        // The assignment to remove is described by its resource, subject and role identifiers. The
        // success line below prints only after this call completes.
        await WorkspaceManagementClient.RoleAssignmentManager.DeleteAsync(assignment, cancellationToken);

        await ConsoleWriter.WriteAsync($"Assignment for role '{parameters.Role}' and subject '{parameters.SubjectId}' on resource " +
                                       $"'{resourceIdentifier}' has been deleted from the workspace '{workspaceName}'.");
    }
}
