/*
 * Describes a signing key as a numeric KeyId, a curve type string and its public point in EcPoint
 * form. EcType is not checked against any list here.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.SigningKeys;

public class SigningKey
{
    [Required]
    public required int KeyId { get; init; }

    [Required]
    public required string EcType { get; init; }

    [Required]
    public required EcPoint EcPoint { get; init; }
}
