namespace Evvano.IotPlatform.IngressManagement.Protocols;


/// <summary>
/// Defines global events to be raised by ingress management.
/// Consumers might use these event to keep in sync.
/// </summary>
public static class IngressManagementGlobalEvents
{
    /// <summary>
    /// Relative source shared by every event this service raises.
    /// </summary>
    public static Uri Source { get; } = new Uri("/ingress-management", UriKind.Relative);

    public static class Streams
    {
        /// <summary>
        /// Event raised when the gateway configuration of a stream has changed.
        /// </summary>
        public record GatewayConfigChanged : IGlobalEvent
        {
            /// <summary>
            /// Event type strings identify events to consumers, so changing them breaks existing
            /// subscribers.
            /// </summary>
            public static string EventType => "streams.gateway-config.changed";
            /// <summary>
            /// Both stream events use the workspace id as session id, so events for all streams of
            /// one workspace share a session and can be handled in order.
            /// </summary>
            public string GetSessionId() => WorkspaceId.ToString();

            public required Guid WorkspaceId { get; init; }

            public required Guid StreamId { get; init; }
        }

        /// <summary>
        /// Event raised when a stream is deleted.
        /// </summary>
        public record Deleted : IGlobalEvent
        {
            public static string EventType => "streams.deleted";

            public string GetSessionId() => WorkspaceId.ToString();

            public required Guid WorkspaceId { get; init; }

            public required Guid StreamId { get; init; }
        }
    }
}
