using Zenbedex.System.CommandLine.Commands;
using Microsoft.Extensions.Logging;
using Microsoft.Identity.Client;
using Evvano.IotPlatform.Cli.App.Exceptions;
using Evvano.ServiceSdk;

namespace Evvano.IotPlatform.Cli.App.Commands;

/// <summary>
/// Turns an exception thrown by a command into an error response whose exit code tells sign-in
/// failures, platform service failures and unexpected errors apart.
/// </summary>
public class CustomExceptionHandler(ILogger<CustomExceptionHandler> logger) : IExceptionHandler
{
    public Task<CommandResponse> HandleAsync(ExceptionHandlingContext context, CancellationToken cancellationToken)
    {
        var exception = context.Exception;
        // This is logged at debug level only. The text the user sees comes from the response built
        // below.
        logger.LogDebug(exception, "Command '{Name}' threw an exception.", string.Join(' ', context.ForwardingCommand.ListCommandHiearchy()));

        // Arms are tried in order. A problem-details exception whose Detail is null matches
        // neither of the first two arms and falls through to the later ones. Only the last arm
        // passes the whole exception rather than its message.
        var response = exception switch
        {
            PlatformProblemDetailsException { Detail: { } detail } => CommandResponse.Error($"{exception.Message} {detail}", (int)ErrorReturnCode.ServiceError),
            Zenbedex.DataPlatform.Sdk.Core.PlatformProblemDetailsException { Detail: { } detail } => CommandResponse.Error($"{exception.Message} {detail}", (int)ErrorReturnCode.ServiceError),
            EvvanoAuthException or MsalException => CommandResponse.Error(exception.Message, (int)ErrorReturnCode.AuthenticationError),
            PlatformRequestFailedException or Zenbedex.DataPlatform.Sdk.Core.PlatformRequestFailedException => CommandResponse.Error(exception.Message, (int)ErrorReturnCode.ServiceError),
            _ => CommandResponse.Error(exception, exitCode: (int)ErrorReturnCode.UnexpectedError),
        };
        return Task.FromResult(response);
    }
}
