/*
 * Read models returned by configuration queries: a full configuration, a shorter list entry, the
 * configurations for one device, and targeting results. Configuration and ListConfiguration share
 * ConfigurationSystemMetrics, whose counts are nullable, so a missing count can be told apart from
 * zero.
 */
using Newtonsoft.Json.Linq;

namespace Zenbedex.DataPlatform.DeviceManagement.Protocols.Configurations;

public class Configuration
{
    public required string Name { get; init; }
    public required DateTimeOffset CreatedTime { get; init; }
    public required DateTimeOffset LastUpdatedTime { get; init; }
    public required int Priority { get; init; }
    public required string TargetCondition { get; init; }
    public required string DesiredPropertyPath { get; init; }
    /// <summary>
    /// The type is object, so the runtime shape depends on what the producer assigns, and readers
    /// must check the type before using it.
    /// </summary>
    public required object DesiredProperty { get; init; }
    public required ConfigurationSystemMetrics SystemMetrics { get; init; }
    public required long ContentVersion { get; init; }
}

public class ConfigurationSystemMetrics
{
    public long? TargetedCount { get; init; }
    public long? AppliedCount { get; init; }
}

public class ListConfiguration
{
    public required string Name { get; init; }
    public required DateTimeOffset CreatedTime { get; init; }
    public required DateTimeOffset LastUpdatedTime { get; init; }
    public required string DesiredPropertyPath { get; init; }
    public required ConfigurationSystemMetrics SystemMetrics { get; init; }
    public required int Priority { get; init; }
}

public class ListConfigurationsForDevice
{
    public required List<DeviceConfiguration> Configurations { get; init; }

    public class DeviceConfiguration
    {
        public required string Name { get; init; }
        public required long ContentVersion { get; init; }
        public required ConfigurationStatus Status { get; init; }
    }

    /// <summary>
    /// Applied is 0 and Targeted is implicitly 1, so reordering or inserting members changes the
    /// numbers seen by anything that stores or sends them as integers.
    /// </summary>
    public enum ConfigurationStatus
    {
        Applied = 0,
        Targeted
    }
}

public class TargetedCount
{
    /// <summary>
    /// The property is not required, so an unset count reads as 0.
    /// </summary>
    public long TargetedDevices { get; init; }
}

public class TargetedDevice
{
    public required string DeviceId { get; init; }
    public required List<string> AlreadyTargetedBy { get; init; }
}

public class TargetedList
{
}
