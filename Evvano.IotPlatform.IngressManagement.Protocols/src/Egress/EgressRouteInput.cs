/*
 * Input kinds an egress route can take; the default value is Messages.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress;

public enum EgressRouteInput
{
    Messages,
    BatchCompletions,
    Raw,
}
