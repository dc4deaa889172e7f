/*
 * Request bodies for creating or updating a configuration and for checking a target condition. The
 * two create/update shapes have the same fields and differ only in the JSON type of
 * DesiredProperty: a Newtonsoft JToken or a System.Text.Json JsonElement.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using Newtonsoft.Json.Linq;

namespace Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations.Commands;

public class ConfigurationCreateOrUpdateCommand
{
    /// <summary>
    /// The upper bound 2147483647 is int.MaxValue, so only negative values fail this check, and a
    /// null priority passes because RangeAttribute accepts null.
    /// </summary>
    [Range(0, 2147483647)] public int? Priority { get; init; }
    public string? TargetCondition { get; init; }
    public string? DesiredPropertyPath { get; init; }
    public JToken? DesiredProperty { get; init; }
}

public class ConfigurationCreateOrUpdateCommandSystemTextJson
{
    [Range(0, 2147483647)] public int? Priority { get; init; }
    public string? TargetCondition { get; init; }
    public string? DesiredPropertyPath { get; init; }
    public JsonElement? DesiredProperty { get; init; }
}

public class ValidateTargetConditionCommand
{
    /// <summary>
    /// The required modifier forces assignment in the initializer, and [Required] also rejects null
    /// or empty strings during validation.
    /// </summary>
    [Required] public required string TargetCondition { get; init; }
}
