/*
 * Returns the subject id assigned to a newly registered user.
 */
namespace Evvano.IotPlatform.Iam.Protocols.Users;

public class RegisterUserResponse
{
    public required Guid SubjectId { get; init; }
}
