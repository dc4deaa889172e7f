/*
 * Internal event contracts: one gives a session id and a per-type static event name, the other a
 * workspace id.
 */
using System;

namespace Evvano.IotPlatform.WorkspaceManagement.Protocols;

internal interface IGlobalEvent
{
    string GetSessionId();

    static abstract string EventType { get; }
}

internal interface IGlobalEventWithWorkspaceId
{
    Guid WorkspaceId { get; }
}
