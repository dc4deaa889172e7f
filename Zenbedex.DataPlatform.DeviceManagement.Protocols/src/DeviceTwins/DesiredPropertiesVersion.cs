/*
 * A snapshot of desired properties with its update time and two separate version numbers, all of
 * which must be set at construction.
 */
using Newtonsoft.Json.Linq;

namespace Zenbedex.DataPlatform.DeviceManagement.Protocols.DeviceTwins;

public class DesiredPropertiesVersion
{
    public required JObject DesiredPropertiesSnapshot { get; init; }
    public required DateTimeOffset UpdateDateTime { get; init; }
    public required long Version { get; init; }
    public required long IotHubDesiredPropertiesVersion { get; init; }
}
