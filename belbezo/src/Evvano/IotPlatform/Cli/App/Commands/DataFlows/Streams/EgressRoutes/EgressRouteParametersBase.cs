/*
 * Defines the shared command-line inputs for egress route commands: three required positional
 * arguments that name the stream group, stream and route, and optional settings for sink, input
 * type, enablement, filter and partition count. Every option is nullable, so an option left out
 * stays null and can be told apart from one given as false, zero or empty. Derived parameter
 * classes call the protected partition check with their own validator. ParametersMapping folds the
 * pair of filter options into one EgressRouteFilter, or null when neither was given.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[CommandParameters]
public class EgressRouteParametersBase : ConfigOverwriteParameters
{
    [Argument("stream-group-name", "Stream Group name")]
    public required string StreamGroupName { get; init; }

    [Argument("stream-name", "Stream name")]
    public required string StreamName { get; init; }

    [Argument("egress-route-name", "Egress Route name")]
    public required string EgressRouteName { get; init; }

    [Option(
        "egress-sink-name",
        Alias = "-k",
        Description = "Egress Sink name. (Must be provided for a new Egress Route.)")]
    public string? EgressSinkName { get; init; }

    [Option("notification-input", Alias = "-t",
        Description = "Notification input type. Message notifications - Contains payload and metadata of individual messages. "
        + "Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. "
        + "Raw - Contains raw payload and metadata as they are coming into the platform. ")]
    public EgressRouteInput? Input { get; init; }

    [Option(
        "is-enabled",
        Alias = "-e",
        Description = "Specifies whether to enable or disable the routing of notifications to the Egress Sink. "
        + "By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route."
        + "To disable it, use the option '--is-enabled false'.")]
    public bool? IsEnabled { get; init; }

    [Option(
        "with-filter",
        Alias = "-f",
        Description = "Specifies the condition to filter notifications sent to the Egress Sink. " +
        "For example, by enabling the next condition 'starts_with(metadata.deviceId, 'test_') OR metadata.deviceId = 'my_awesome_device'', " +
        "the platform will send to Egress Sink only those notifications, " +
        "which coming from devices with IDs like 'test_device_1', 'my_awesome_device' etc. By default, the filtering is disabled for new routes. " +
        "To disable already enabled one, use the option '--without-filter'.")]
    public string? Filter { get; init; }

    [Option(
        "without-filter",
        Alias = "without-f",
        Description = "Do not use filtering.")]
    public bool? WithoutFilter { get; init; }

    [Option(
        "partition-count",
        Description = "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.")]
    public int? PartitionCount { get; init; }

    /// <summary>
    /// Adds an error only when a value was given and is zero or negative: 0 or -3 adds "Partition
    /// count must be greater than 0.", while null or 4 adds nothing. It does not throw; the error
    /// is collected in the validator passed in.
    /// </summary>
    protected void ValidatePartitionCount<TParameters>(
        Validator<TParameters> validator)
        where TParameters : EgressRouteParametersBase
    {
        if (PartitionCount is { } partitions && partitions <= 0)
        {
            validator.AddError("Partition count must be greater than 0.");
        }
    }
}

internal static class ParametersMapping
{
    /// <summary>
    /// --without-filter takes precedence: if withoutFilter is true, the result is a disabled filter
    /// with no condition even when a filter string was also given. If withoutFilter is false or
    /// null and filter is null, the result is null.
    /// </summary>
    public static EgressRouteFilter? MapToRouteFilter(string? filter, bool? withoutFilter)
    {
        if (withoutFilter == true)
        {
            return new EgressRouteFilter { IsEnabled = false };
        }

        if (filter is null)
        {
            return null; // caller does not touch `EgressRouteFilter`.
        }

        // The condition string is passed through as typed; nothing here parses or checks it.
        return new EgressRouteFilter { IsEnabled = true, Condition = filter };
    }
}
