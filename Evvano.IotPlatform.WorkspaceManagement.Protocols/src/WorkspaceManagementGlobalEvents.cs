using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;

namespace Evvano.IotPlatform.WorkspaceManagement.Protocols;

/// <summary>
/// Describes global events related to workspaces and provides
/// utilities for accessing them.
/// </summary>
public static class WorkspaceManagementGlobalEvents
{
    /// <summary>
    /// Gets the source of the events.
    /// </summary>
    public static Uri Source { get; } = new Uri("/workspaceManagement", UriKind.Relative);

    /// <summary>
    /// Describes events related to workspaces and provides
    /// utilities for accessing them.
    /// </summary>
    public static class Workspaces
    {
        /// <summary>
        /// Describes a global event that is raised when a workspace is created.
        /// </summary>
        public record Created : IGlobalEvent, IGlobalEventWithWorkspaceId
        {
            /// <summary>
            /// Gets the event type.
            /// </summary>
            public static string EventType => "workspace.created";

            /// <summary>
            /// Gets the session ID.
            /// </summary>
            /// <returns>Workspace ID.</returns>
            public string GetSessionId() => WorkspaceId.ToString();

            /// <summary>
            /// Gets the ID of the created workspace.
            /// </summary>
            public required Guid WorkspaceId { get; init; }

            /// <summary>
            /// Gets the ID of the user who created the workspace.
            /// </summary>
            public required Guid CreatedBy { get; init; }

            /// <summary>
            /// Gets the email of the user who created the workspace.
            /// </summary>
            public required string CreatedByUserEmail { get; init; }

            /// <summary>
            /// Gets the connection string of the storage account that has been configured as a default for all device data.
            /// </summary>
            public required string StorageConnectionString { get; init; }

            /// <summary>
            /// Gets the config of the default stream.
            /// </summary>
            public required DefaultStreamConfig DefaultStream { get; init; }

            /// <summary>
            /// Describes the configuration of the default stream.
            /// </summary>
            public record DefaultStreamConfig
            {
                /// <summary>
                /// Gets the name of the default stream group.
                /// </summary>
                public required string StreamGroupName { get; init; }

                /// <summary>
                /// Gets the name of the default stream.
                /// </summary>
                public required string StreamName { get; init; }

                /// <summary>
                /// Gets the pattern for auto filling batch id in case there is no value provided in the message.
                /// </summary>
                public string? BatchIdAutoFillPattern { get; init; }

                /// <summary>
                /// Gets the pattern for auto filling message id in case there is no value provided in the message.
                /// </summary>
                public string? MessageIdAutoFillPattern { get; init; }
            }
        }

        /// <summary>
        /// Describes a global event that is raised when a workspace is updated.
        /// </summary>
        public record Updated : IGlobalEvent, IGlobalEventWithWorkspaceId
        {
            /// <summary>
            /// Gets the event type.
            /// </summary>
            public static string EventType => "workspace.updated";

            /// <summary>
            /// Gets the session ID.
            /// </summary>
            /// <returns>Workspace ID.</returns>
            public string GetSessionId() => WorkspaceId.ToString();

            /// <summary>
            /// Gets the ID of the updated workspace.
            /// </summary>
            public required Guid WorkspaceId { get; init; }

            /// <summary>
            /// Gets the new state of the workspace.
            /// </summary>
            public required string State { get; init; }
        }

        /// <summary>
        /// Describes a global event that is raised when a workspace is deleted.
        /// </summary>
        public record Deleted : IGlobalEvent, IGlobalEventWithWorkspaceId
        {
            /// <summary>
            /// Gets the event type.
            /// </summary>
            public static string EventType => "workspace.deleted";

            /// <summary>
            /// Gets the session ID.
            /// </summary>
            /// <returns>Workspace ID.</returns>
            public string GetSessionId() => WorkspaceId.ToString();

            /// <summary>
            /// Gets the ID of the deleted workspace.
            /// </summary>
            public required Guid WorkspaceId { get; init; }
        }
    }
}
