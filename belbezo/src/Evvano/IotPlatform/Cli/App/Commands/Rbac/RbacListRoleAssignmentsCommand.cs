/*
 * Lists role assignments, optionally filtered by role and principals and by scopes, stream groups
 * or egress sinks. With no principals and no target collection, it asks the service for every
 * assignment, filtered only by the possibly null role. Otherwise it queries each given target in
 * turn with one call per target, gathers the yielded assignments into one list and formats it.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[Command("rbac", "list", Description = "List role assignments")]
public class RbacListRoleAssignmentsCommand(
    IRbacService rbacService,
    ILocalFormatter formatter,
    ConfigOverwriteParameters configOverwriteParameters)
{
    /// <summary>
    /// Every parameter is nullable here, including Role and Users, unlike in create and delete.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<RoleOptionParser>]
        RoleOption? Role,
        [ArgumentParser<PrincipalCollectionOptionParser>]
        PrincipalCollectionOption? Users,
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

        var principals = parameters.Users;

        var role = parameters.Role;

        // The all-null test checks the collections for null only; an empty but non-null collection
        // takes the else branch.
        if (principals is null && parameters.Scopes is null && parameters.StreamGroups is null && parameters.EgressSinks is null)
        {
            // List all
            var assignments = rbacService.ListAllAsync(role, cancellationToken);

            // ListAllAsync's sequence is passed to the formatter as returned, without collecting
            // it.
            formatter.Format(assignments, config);
        }
        else
        {
            // If users are given but no target collection is, none of the three blocks runs and
            // this list is formatted empty.
            var output = new List<RoleAssignment>();

            // List role assignments per scope(s) if any
            if (parameters.Scopes?.Value is { Count: > 0 })
            {
                foreach (var scope in parameters.Scopes.Value)
                {
                    // Each scope is queried with the same role and principals; either may be null
                    // here.
                    await foreach (var assignment in rbacService.ListAsync(role, principals, scope, cancellationToken))
                    {
                        output.Add(assignment);
                    }
                }
            }

            // List stream-group role assignments if any
            if (parameters.StreamGroups?.Value is { Count: > 0 })
            {
                foreach (var streamGroup in parameters.StreamGroups.Value)
                {
                    await foreach (var assignment in rbacService.ListForStreamGroupAsync(role, principals, streamGroup, cancellationToken))
                    {
                        output.Add(assignment);
                    }
                }
            }

            // List egress-sink role assignments if any
            if (parameters.EgressSinks?.Value is { Count: > 0 })
            {
                foreach (var egressSink in parameters.EgressSinks.Value)
                {
                    await foreach (var assignment in rbacService.ListForEgressSinkAsync(role, principals, egressSink, cancellationToken))
                    {
                        output.Add(assignment);
                    }
                }
            }

            // Results appear in the order scopes, stream groups, egress sinks.
            formatter.Format(output, config);
        }

        return ExitCode.Success;
    }
}
