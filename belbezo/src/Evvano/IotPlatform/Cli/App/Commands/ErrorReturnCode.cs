/*
 * Return codes per error class: 1 to 3 for known failures, 100 for unexpected ones.
 */
namespace Evvano.IotPlatform.Cli.App.Commands;

public enum ErrorReturnCode
{
    UserError = 1,
    ServiceError = 2,
    AuthenticationError = 3,
    UnexpectedError = 100,
}
