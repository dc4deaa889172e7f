/*
 * Auth error whose fixed message reports an expired session and suggests login.
 */
namespace Evvano.IotPlatform.Cli.App.Exceptions;

internal class SessionExpiredEvvanoAuthException : EvvanoAuthException
{
    public override string Message => "Your session has expired. Please use the 'belbezo login' command to login again.";
}
