/*
 * Contract for events with a per-type event name and a session ID.
 */
namespace Evvano.IotPlatform.Iam.Protocols;

interface IGlobalEvent
{
    /// <summary>
    /// Static abstract, so it is read through a generic type parameter, not an instance.
    /// </summary>
    static abstract string EventType { get; }

    string GetSessionId();
}
