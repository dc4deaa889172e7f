/*
 * Holds no settings, so any two instances of this empty record compare equal by value.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.IngressManagement.Protocols.Egress.Stream;

public record StreamEgressSinkConfig
{
}
