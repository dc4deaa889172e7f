/*
 * Declares the command-line options that configure a stream's Data Gateway, plus instance and
 * workspace selection, as init-only nullable properties with no logic of their own. Each property
 * is bound to its flag by an Option attribute, and null stands for an option left out, which is
 * distinct from false or 0. Several "--without-..." switches reset a limit and are marked as
 * conflicting with the option or options they reset.
 */
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

[CreateParameters]
[CreateSymbols]
internal class DataGatewayParametersBase
{
    /// <summary>
    /// This is nullable so that leaving the flag out (null) stays distinct from passing false. The
    /// rule that false makes the other gateway settings ignored is not applied in this class.
    /// </summary>
    [Option("--gateway-enabled", Description = "Specifies whether to enable or disable the Data Gateway. If set to false, all other Data Gateway-related settings will be ignored.")]
    public bool? GatewayEnabled { get; init; }

    /// <summary>
    /// The help text builds its list of values with nameof, so renaming an IotHubAccessPath member
    /// keeps the text in step with the enum.
    /// </summary>
    [Option("--gateway-iot-hub-access", Description = $"IoT Hub access to use for sending messages to the Egress Sinks. Possible values are: [{nameof(IotHubAccessPath.ViaInstanceHub)} | {nameof(IotHubAccessPath.ViaDeviceSdk)}]. {nameof(IotHubAccessPath.ViaDeviceSdk)} persists the data to Gateway's local buffer and transfers it later. {nameof(IotHubAccessPath.ViaInstanceHub)} bypasses the Gateway's local buffer and sends data directly via the Instance Hub.")]
    public IotHubAccessPath? GatewayIotHubAccessPath { get; init; }

    /// <summary>
    /// This is a plain int?, so the 0 to 9 range and the default of 5 stated in the help are not
    /// enforced by this declaration.
    /// </summary>
    [Option("--gateway-priority", Description = "Relative priority of messages. This parameter takes effect when there is not enough bandwidth to transfer all messages immediately. If the total size of Devices' messages exceeds the available bandwidth, messages with higher priority are transferred before messages with lower priority. Valid values range from 0 (highest priority) to 9 (lowest priority), with a default of 5.")]
    public int? GatewayPriority { get; init; }

    [Option("--gateway-message-compression", Description = "Compression to use on Messages when forwarding them to the Egress Sink.")]
    public MessageCompression? GatewayMessageCompression { get; init; }

    [Option("--gateway-durable", Description = "Specifies whether messages are stored persistently in the Gateway's buffer and can survive a hard reboot or a spontaneous shutdown. If messages are not durable, they can be lost when the Gateway is rebooted.")]
    public bool? GatewayDurable { get; init; }

    /// <summary>
    /// The value is in MiB, not bytes: 512 means 512 × 1,048,576 = 536,870,912 bytes. Per the help
    /// text, 0 means no limit.
    /// </summary>
    [Option("--gateway-buffer-size", Description = "Maximum allowed number of Mebibytes (MiB) that can be buffered within the Gateway for forwarding to the Egress Sink. Specify 0 for no limit.")]
    public int? GatewayBufferMaxSizeInMebiBytes { get; init; }

    /// <summary>
    /// The conflict attribute names the size property through nameof, so renaming that property
    /// keeps this reset switch tied to it.
    /// </summary>
    [Option("--without-gateway-buffer-size", Description = "Reset the parameter '--gateway-buffer-size' to remove the constraint on the maximum buffer size. By default, there is no constraint applied.")]
    [ConflictsWith<string>(nameof(GatewayBufferMaxSizeInMebiBytes))]
    public bool? WithoutGatewayBufferMaxSize { get; init; }

    /// <summary>
    /// The value is parsed as a TimeSpan; in HH:MM:SS form, 01:30:00 is 90 minutes.
    /// </summary>
    [Option("--gateway-message-ttl", Description = "Maximum time to live for messages in the buffer. HH:MM:SS format. Specify 'infinite' for unlimited time to live.")]
    public TimeSpan? GatewayMessageTtl { get; init; }

    /// <summary>
    /// This follows the same reset pattern as the buffer size: a bool? switch marked as conflicting
    /// with the TTL it clears.
    /// </summary>
    [Option("--without-gateway-message-ttl", Description = "Reset the parameter '--gateway-message-ttl' to remove the constraint on message time-to-live. By default, messages will not expire by default.")]
    [ConflictsWith<string>(nameof(GatewayMessageTtl))]

    public bool? WithoutGatewayMessageTtl { get; init; }

    /// <summary>
    /// This is separate from the global buffer size above. Both are in MiB, and each has its own
    /// reset switch.
    /// </summary>
    [Option("--gateway-dedicated-buffer-size", Description = "Maximum allowed number of MiB reserved exclusively for this Data Gateway. An exclusive buffer ensures that other Data Gateway resources are not affected and is guaranteed to have space available. The dedicated buffer is independent of the global buffer. Specify 0 for no limit.")]
    public int? GatewayDedicatedBufferMaxSizeInMebiBytes { get; init; }

    [Option("--without-gateway-dedicated-buffer", Description = "Reset the parameter '--gateway-dedicated-buffer-size' to disable the exclusive buffer. By default, there is no dedicated buffer reserved.")]
    [ConflictsWith<string>(nameof(GatewayDedicatedBufferMaxSizeInMebiBytes))]

    public bool? WithoutGatewayDedicatedBuffer { get; init; }


    [Option("--gateway-message-packaging-max-interval", Description = "Maximum waiting time to accumulate messages from all connected devices for forwarding to the Egress Sink. HH:MM:SS format.")]
    public TimeSpan? GatewayMessagePackagingMaxInterval { get; init; }

    /// <summary>
    /// This is the second packaging limit, in MiB. The single reset switch below clears both this
    /// value and the interval above.
    /// </summary>
    [Option("--gateway-message-packaging-max-size", Description = "Maximum total amount of Mebibytes (MiB) of accumulated messages from all connected devices before forwarding to the Egress Sink.")]
    public int? GatewayMessagePackagingMaxSizeInMebiBytes { get; init; }

    /// <summary>
    /// It carries one conflict attribute per packaging property, so it conflicts with either of
    /// them being set, not only with both.
    /// </summary>
    [Option("--without-gateway-message-packaging", Description = "Reset the parameters '--gateway-message-packaging-max-interval' and '--gateway-message-packaging-max-size' to not delay message sending.")]
    [ConflictsWith<string>(nameof(GatewayMessagePackagingMaxInterval))]
    [ConflictsWith<string>(nameof(GatewayMessagePackagingMaxSizeInMebiBytes))]
    public bool? WithoutGatewayMessagePackaging { get; init; }


    /// <summary>
    /// Instance and workspace selection are not gateway settings, but declaring them here gives
    /// them to any class deriving from this one. -i is the short form.
    /// </summary>
    [Option("--instance-label", Description = "Label for IoT Platform instance", Aliases = ["-i"])]
    public string? InstanceLabel { get; init; }

    /// <summary>
    /// One string takes either an ID or a name, and nothing in this class records which of the two
    /// was passed.
    /// </summary>
    [Option("--workspace", Description = "Workspace ID / Name", Aliases = ["-w"])]
    public string? Workspace { get; init; }
}
