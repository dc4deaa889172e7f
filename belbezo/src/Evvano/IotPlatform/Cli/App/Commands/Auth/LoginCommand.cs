/*
 * Logs the user in through the auth service with forceLogin set to true, then logs success and
 * returns 0 as a plain int rather than an ExitCode. The success line runs only if the awaited call
 * completes without throwing.
 */
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Auth;

[Command("login", Description = "Log in to IoT Platform")]
public class LoginCommand(
    ILogger<LoginCommand> logger,
    IAuthService authService)
{
    [UseSymbols]
    public record Parameters { }

    public async Task<int> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        await authService.EnsureLoginAsync(forceLogin: true, cancellationToken);

        logger.LogInformation("You have been successfully logged in.");

        return 0;
    }
}
