/*
 * Auth error with a fixed message telling the user to run login.
 */
namespace Evvano.IotPlatform.Cli.App.Exceptions;

internal class AccountNotFoundEvvanoAuthException : EvvanoAuthException
{
    public override string Message => "You are currently not logged in. Please use the 'belbezo login' command.";
}
