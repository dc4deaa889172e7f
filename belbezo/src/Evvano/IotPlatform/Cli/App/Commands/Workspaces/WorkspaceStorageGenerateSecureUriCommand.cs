/*
 * Asks the workspace storage service for a secure URI over a storage target, with an access level
 * and an optional lifetime, then prints the result and logs success.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[Command("workspace", "storage", "generate-secure-uri", Description = "Generate secure URI (Azure Storage SAS URI)")]
public class WorkspaceStorageGenerateSecureUriCommand(
    IWorkspaceStorageService workspaceStorageService,
    ILocalFormatter formatter,
    ILogger<WorkspaceStorageGenerateSecureUriCommand> logger,
    ConfigOverwriteParameters configOverwriteParameters)
{
    /// <summary>
    /// Target and Access are non-nullable; Lifetime is nullable and may be absent.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<ArgStorageTargetParser>]
        ArgStorageTarget Target,
        [ArgumentParser<LifetimeOptionParser>]
        LifetimeOption? Lifetime,
        [ArgumentParser<AccessOptionParser>]
        AccessOption Access) : WorkspaceParameterBase
    { }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // The target is converted with ToModel before the call, the lifetime becomes null when its
        // option is absent, and the access value is read directly.
        var secureUri = await workspaceStorageService.CreateSecureUriAsync(parameters.Target.ToModel(), parameters.Lifetime?.Value, parameters.Access.Value);

        formatter.Format(secureUri, config);

        logger.LogInformation("Secure URI created successfully.");

        return ExitCode.Success;
    }
}
