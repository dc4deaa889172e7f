/*
 * A device's tag values paired with a separate string map, TagOrigins, and [Required] rejects null
 * for either map.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceManagement.Protocols.Tags;

public class DeviceTags
{
    [Required]
    public required Dictionary<string, object> Tags { get; init; }

    [Required]
    public required Dictionary<string, string> TagOrigins { get; init; }
}
