/*
 * Assigns the given principals to the platform usage role at the instance authorization scope,
 * using the fixed RoleOption.IoTUsageRole and Scope.AuthScope.Instance, then logs which principals
 * were assigned.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[Command("rbac", "entra-id", "assign", Description = "Assign principals to the Microsoft Entra ID application role required to access the platform.", ExportOutput = false)]
public class RbacEntraIdAssignCommand(
    IRbacService rbacService,
    ILogger<RbacEntraIdAssignCommand> logger)
{
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<PrincipalCollectionOptionParser>]
        PrincipalCollectionOption Users) : RbacParametersBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        var principals = parameters.Users;

        // The CreateAsync sequence is run through ConsumeAsync, so the yielded assignments are not
        // printed; only the log line reports the result.
        await rbacService.CreateAsync(RoleOption.IoTUsageRole, principals, Scope.AuthScope.Instance, cancellationToken).ConsumeAsync(cancellationToken);

        // Principals are listed via GetCommaSeparatedWithoutPrefix.
        logger.LogInformation("Successfully assigned {CommaSeparatedPrincipals} to the 'Evvano.IoT.Usage' Microsoft Entra ID application role assignment for authorization scope '{AuthScope}'.", principals.GetCommaSeparatedWithoutPrefix(), Scope.AuthScope.Instance.Value);

        return ExitCode.Success;
    }
}
