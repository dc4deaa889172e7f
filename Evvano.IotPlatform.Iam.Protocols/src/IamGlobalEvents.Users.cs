/*
 * Defines the global events that start user registration and user deletion. Both return their
 * SubjectId as a string from GetSessionId, so every event about one user carries the same session
 * id.
 */
namespace Evvano.IotPlatform.Iam.Protocols;

public static partial class IamGlobalEvents
{
    public static class Users
    {
        public record RegisterInit : IGlobalEvent
        {
            /// <summary>
            /// Each event type string is static, so it can be read without an instance.
            /// </summary>
            public static string EventType { get; } = "user.register.init";

            public required Guid SubjectId { get; init; }

            public required string DisplayName { get; init; }

            public required string Email { get; init; }

            public required string CompanyName { get; init; }

            public required DateTimeOffset CreatedAt { get; init; }

            public string GetSessionId()
            {
                return this.SubjectId.ToString();
            }
        }

        public record DeleteInit : IGlobalEvent
        {
            public static string EventType { get; } = "user.delete.init";

            public required Guid SubjectId { get; init; }

            public string GetSessionId()
            {
                return this.SubjectId.ToString();
            }
        }
    }
}
