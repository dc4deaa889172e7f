/*
 * Registration request carrying the Auth0 profile. Only the company name may be left out; every
 * other field is required.
 */
namespace Evvano.IotPlatform.Iam.Protocols.Users;

public class RegisterUserCommand
{
    public required Auth0Command Auth0 { get; init; }

    public class Auth0Command
    {
        public required string Id { get; init; }

        public required string Name { get; init; }

        public required string Email { get; init; }

        public string? CompanyName { get; init; }

        public required DateTimeOffset CreatedAt { get; init; }
    }
}
