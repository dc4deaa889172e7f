/*
 * Links one subject to one asset through a named role.
 */
namespace Evvano.IotPlatform.Iam.Protocols.RoleAssignments;

public record RoleAssignment
{
    public required Guid SubjectId { get; init; }

    public required string AssetId { get; init; }

    public required string Role { get; init; }
}
