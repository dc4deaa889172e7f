/*
 * Event type names and payload records for device deletion, published under one relative source
 * URI. DeleteInit and DeleteCompleted carry identical payload shapes and differ only in their Type
 * string.
 */
namespace Zenbedex.DataPlatform.DeviceManagement.Protocols;

public static class DeviceManagementGlobalEvents
{
    /// <summary>
    /// UriKind.Relative gives a URI with no scheme or host.
    /// </summary>
    public static Uri Source { get; } = new Uri("/device-management", UriKind.Relative);

    public static class Devices
    {
        public static class DeleteInit
        {
            public static string Type { get; } = "devices.delete.init";

            /// <summary>
            /// As a positional record, Data compares by value on WorkspaceId and DeviceId.
            /// </summary>
            public record Data(Guid WorkspaceId, string DeviceId);
        }

        public static class DeleteCompleted
        {
            public static string Type { get; } = "devices.delete.completed";

            public record Data(Guid WorkspaceId, string DeviceId);
        }
    }
}
