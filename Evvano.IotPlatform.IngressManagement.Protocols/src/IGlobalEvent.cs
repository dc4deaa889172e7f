/*
 * Workspace-scoped event contract; each implementing type must supply a static EventType.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols;

internal interface IGlobalEvent
{
    string GetSessionId();

    static abstract string EventType { get; }

    public Guid WorkspaceId { get; }
}
