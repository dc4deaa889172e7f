/*
 * Describes a subject by id, type and display name, plus optional details per kind: an email
 * address for users, or workspace and creator ids for service accounts.
 */
using Evvano.IotPlatform.Iam.Protocols.Shared;

namespace Evvano.IotPlatform.Iam.Protocols.Subjects;

public record Subject
{
    public required Guid SubjectId { get; init; }

    public required SubjectType Type { get; init; }

    public required string DisplayName { get; init; }

    public ServiceAccountProperties? ServiceAccount { get; init; }

    public UserProperties? User { get; init; }

    public class UserProperties
    {
        public required string EmailAddress { get; init; }
    }

    public class ServiceAccountProperties
    {
        public Guid? WorkspaceId { get; init; }

        public Guid? CreatorSubjectId { get; init; }
    }
}
