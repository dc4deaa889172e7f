/*
 * Two validation modes; an unset value defaults to DryRun, the zero member.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation;

public enum ValidationMode
{
    DryRun,
    Discard
}
