/*
 * Carries an elliptic-curve public point as two Base64 strings. FromDomainModel converts a
 * System.Security.Cryptography.ECPoint by encoding each coordinate byte array.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.SigningKeys;

public class EcPoint
{
    [Required]
    public required string X { get; init; }

    [Required]
    public required string Y { get; init; }

    public static EcPoint FromDomainModel(ECPoint point)
    {
        // Each coordinate is checked separately so that the exception names the missing one,
        // either "X" or "Y".
        if (point.X is null)
        {
            throw new ArgumentNullException(nameof(point.X));
        }

        if (point.Y is null)
        {
            throw new ArgumentNullException(nameof(point.Y));
        }

        // The encoding is standard Base64 with padding. For example, the bytes {0x01, 0x02} become
        // "AQI=".
        return new EcPoint
        {
            X = Convert.ToBase64String(point.X),
            Y = Convert.ToBase64String(point.Y),
        };
    }
}
