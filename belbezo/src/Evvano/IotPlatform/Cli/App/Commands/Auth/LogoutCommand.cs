/*
 * Logs the user out through the auth service, then logs success and returns 0 as a plain int. The
 * message is written only if LogoutAsync completes without throwing.
 */
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Auth;

[Command("logout", Description = "Log out to remove access to IoT platform")]
public class LogoutCommand(
    ILogger<LogoutCommand> logger,
    IAuthService authService)
{
    [UseSymbols]
    public record Parameters { }


    public async Task<int> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        await authService.LogoutAsync(cancellationToken);

        logger.LogInformation("You have been successfully logged out.");

        return 0;
    }
}
