/*
 * Carries the API key string a caller presents for authentication.
 */
namespace Evvano.IotPlatform.Iam.Protocols.Authentication;

public class AuthenticationRequest
{
    public required string ApiKey { get; init; }
}
