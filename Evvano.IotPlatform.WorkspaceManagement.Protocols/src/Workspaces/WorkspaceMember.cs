/*
 * Describes a workspace member: its id, subject kind and display name, plus optional kind-specific
 * details held in nested records.
 */
using System.Diagnostics.CodeAnalysis;

namespace Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;

public record WorkspaceMember
{
    public required Guid SubjectId { get; init; }

    public required SubjectType Type { get; init; }

    public required string DisplayName { get; init; }

    /// <summary>
    /// No check here ties these blocks to Type, so either one may be null for any member.
    /// </summary>
    public ServiceAccountProperties? ServiceAccount { get; init; }

    public UserProperties? User { get; init; }

    public record UserProperties
    {
        public required string EmailAddress { get; init; }
    }

    public record ServiceAccountProperties
    {
        public Guid? WorkspaceId { get; init; }

        public Guid? CreatorSubjectId { get; init; }
    }
}
