/*
 * Request bodies that set tags on one device or on a batch of devices, with tag values left as
 * untyped objects.
 */
using System.ComponentModel.DataAnnotations;

namespace Zenbedex.DataPlatform.DeviceManagement.Protocols.Tags.Commands;

public class BatchUpdateTagsCommand
{
    /// <summary>
    /// On a non-string member, [Required] only rejects null, so an empty device list still passes
    /// validation.
    /// </summary>
    [Required]
    public required IList<string> DeviceIds { get; init; }

    [Required]
    public required Dictionary<string, object> Tags { get; init; }
}

public class UpdateTagsCommand
{
    [Required]
    public required Dictionary<string, object> Tags { get; init; }
}
