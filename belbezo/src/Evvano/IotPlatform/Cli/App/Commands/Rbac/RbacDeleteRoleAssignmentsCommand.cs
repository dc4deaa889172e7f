/*
 * Deletes role assignments for one role and a set of principals across any mix of scopes, stream
 * groups and egress sinks. It calls the matching service method once per target and gathers every
 * assignment yielded into one list. The list is formatted once, ordered scopes, stream groups,
 * then egress sinks.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[Command("rbac", "delete", Description = "Delete role assignment")]
public class RbacDeleteRoleAssignmentsCommand(
    IRbacService rbacService,
    ILocalFormatter formatter,
    ConfigOverwriteParameters configOverwriteParameters)
{
    /// <summary>
    /// Same parameters as the create command: role and users are required, and the target
    /// collections are nullable.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<RoleOptionParser>]
        RoleOption Role,
        [ArgumentParser<PrincipalCollectionOptionParser>]
        PrincipalCollectionOption Users,
        [ArgumentParser<ScopeCollectionOptionParser>]
        ScopeCollectionOption? Scopes,
        [ArgumentParser<StreamGroupNameCollectionOptionParser>]
        StreamGroupNameCollectionOption? StreamGroups,
        [ArgumentParser<EgressSinkNameCollectionOptionParser>]
        EgressSinkNameCollectionOption? EgressSinks) : GenericRbacParameterBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Holds the assignments the delete calls yield; with no targets given it stays empty and
        // an empty list is formatted.
        var output = new List<RoleAssignment>();

        var principals = parameters.Users;

        // Delete scope role assignments if any
        if (parameters.Scopes?.Value is { Count: > 0 })
        {
            // The block runs only when the collection is non-null with a Count above zero; null
            // and empty both skip it.
            foreach (var scope in parameters.Scopes.Value)
            {
                await foreach (var assignment in rbacService.DeleteAsync(parameters.Role, principals, scope, cancellationToken))
                {
                    output.Add(assignment);
                }
            }
        }

        // Delete stream-group role assignments if any
        if (parameters.StreamGroups?.Value is { Count: > 0 })
        {
            foreach (var streamGroup in parameters.StreamGroups.Value)
            {
                // One DeleteForStreamGroupAsync call per stream group, each with the whole
                // principal set.
                await foreach (var assignment in rbacService.DeleteForStreamGroupAsync(parameters.Role, principals, streamGroup, cancellationToken))
                {
                    output.Add(assignment);
                }
            }
        }

        // Delete egress-sink role assignment if any
        if (parameters.EgressSinks?.Value is { Count: > 0 })
        {
            foreach (var egressSink in parameters.EgressSinks.Value)
            {
                await foreach (var assignment in rbacService.DeleteForEgressSinkAsync(parameters.Role, principals, egressSink, cancellationToken))
                {
                    output.Add(assignment);
                }
            }
        }

        formatter.Format(output, config);

        return ExitCode.Success;
    }
}
