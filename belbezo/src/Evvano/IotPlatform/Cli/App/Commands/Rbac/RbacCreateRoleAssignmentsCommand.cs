/*
 * Creates role assignments for one role and a set of principals across any mix of scopes, stream
 * groups and egress sinks. Each target kind is handled in its own block with one service call per
 * target, and every assignment the calls yield is appended to one list. The list is formatted once
 * at the end, in the order scopes, stream groups, egress sinks.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[Command("rbac", "create", Description = "Create role assignment")]
public class RbacCreateRoleAssignmentsCommand(
    IRbacService rbacService,
    ILocalFormatter formatter,
    ConfigOverwriteParameters configOverwriteParameters)
{
    /// <summary>
    /// Role and Users are non-nullable; the three target collections are nullable, and any of them
    /// may be left out.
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

        // Collects results from all three blocks; it stays empty when no target collection has
        // entries, and an empty list is still formatted.
        var output = new List<RoleAssignment>();

        var principals = parameters.Users;

        // Create scope role assignments if any
        if (parameters.Scopes?.Value is { Count: > 0 })
        {
            // Each scope gets its own CreateAsync call with the full principal set, so two scopes
            // and three users means two calls.
            foreach (var scope in parameters.Scopes.Value)
            {
                await foreach (var assignment in rbacService.CreateAsync(parameters.Role, principals, scope, cancellationToken))
                {
                    output.Add(assignment);
                }
            }
        }

        // Create stream-group role assignment if any
        if (parameters.StreamGroups?.Value is { Count: > 0 })
        {
            foreach (var streamGroup in parameters.StreamGroups.Value)
            {
                await foreach (var assignment in rbacService.CreateForStreamGroupAsync(parameters.Role, principals, streamGroup, cancellationToken))
                {
                    output.Add(assignment);
                }
            }
        }

        // Create egress-sink role assignment if any
        if (parameters.EgressSinks?.Value is { Count: > 0 })
        {
            foreach (var egressSink in parameters.EgressSinks.Value)
            {
                await foreach (var assignment in rbacService.CreateForEgressSinkAsync(parameters.Role, principals, egressSink, cancellationToken))
                {
                    output.Add(assignment);
                }
            }
        }

        formatter.Format(output, config);

        return ExitCode.Success;
    }
}
