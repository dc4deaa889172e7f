/*
 * Lists the outcomes an API key authentication attempt can report.
 */
namespace Evvano.IotPlatform.Iam.Protocols.Authentication;

public enum AuthenticationStatus
{
    Authenticated,
    InvalidSecret,
    ExpiredApiKey,
    RevokedApiKey,
    ApiKeyOrSubjectNotFound,
}
