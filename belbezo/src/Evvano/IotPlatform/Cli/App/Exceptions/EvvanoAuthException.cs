/*
 * Abstract base shared by the authentication errors, so one catch covers them.
 */
namespace Evvano.IotPlatform.Cli.App.Exceptions;

internal abstract class EvvanoAuthException : Exception
{
}
