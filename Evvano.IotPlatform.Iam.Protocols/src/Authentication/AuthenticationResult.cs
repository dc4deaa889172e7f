/*
 * Pairs an authentication status with the subject, which may be null.
 */
namespace Evvano.IotPlatform.Iam.Protocols.Authentication;

public class AuthenticationResult
{
    public required AuthenticationStatus Status { get; init; }

    public AuthenticatedSubject? Subject { get; init; }
}
