/*
 * Service account record whose workspace and creator ids are optional and can still be set after
 * construction.
 */
namespace Evvano.IotPlatform.Iam.Protocols.ServiceAccounts;

public class ServiceAccount
{
    public required Guid SubjectId { get; init; }

    public required string DisplayName { get; init; }

    public Guid? WorkspaceId { get; set; }

    public Guid? CreatorSubjectId { get; set; }
}
