/*
 * Defines the global event raised when a subject's role on an asset is created or deleted. Its
 * session id is taken from the nested subject's id, so all such events for one subject share a
 * session id.
 */
using Evvano.IotPlatform.Iam.Protocols.Subjects;

namespace Evvano.IotPlatform.Iam.Protocols;

public static partial class IamGlobalEvents
{
    public static class RoleAssignments
    {
        public record Update : IGlobalEvent
        {
            public static string EventType { get; } = "role-assignment.update";

            public required string AssetType { get; init; }

            public required string AssetId { get; init; }

            public required string RoleName { get; init; }

            public required Subject Subject { get; init; }

            public required UpdateActionType ActionType { get; init; }

            public string GetSessionId()
            {
                return this.Subject.SubjectId.ToString();
            }

            public enum UpdateActionType
            {
                Create,
                Delete,
            }
        }
    }
}
