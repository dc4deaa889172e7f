/*
 * Holds the data-gateway options that a stream command accepts, checks them, and turns them into a
 * DataGatewayConfigCommand. Every option is nullable, so an omitted option can be told apart from
 * one that was given a value. A subtype passes its validator to the protected ValidateGateway,
 * which reports conflicts and out-of-range values through that validator. ToDataGatewayCommand
 * then folds each value option and its matching without- flag into one enable or disable
 * sub-command. It returns null when no gateway option was given. ToDataGatewayCommand does not run
 * the validation itself, so when both a value and its disable flag are set it simply lets the flag
 * win.
 */
using System;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams
{
    /// <summary>
    /// Shared data-gateway configuration options and conversion to SDK commands.
    /// </summary>
    [CommandParameters]
    public class DataGatewayParametersBase : ConfigOverwriteParameters
    {
        #region Properties

        /// <summary>
        /// Null means the option was omitted, which is how the command leaves the setting
        /// unchanged; false is a real value that disables the stream.
        /// </summary>
        [Option("gateway-enabled", Description = "Enable or disable this stream on the data gateway. Accepts true or false. Omit to leave unchanged.")]
        public bool? GatewayEnabled { get; init; }

        [Option("gateway-iot-hub-access-path", Description = "IoT Hub access path used by the data gateway.")]
        public IotHubAccessPath? GatewayIotHubAccessPath { get; init; }

        [Option("gateway-priority", Description = "Data gateway stream priority, from 0 to 10.")]
        public int? GatewayPriority { get; init; }

        [Option("gateway-message-compression", Description = "Message compression used by the data gateway.")]
        public MessageCompression? GatewayMessageCompression { get; init; }

        [Option("gateway-durable", Description = "Enable or disable durable buffering on the data gateway. Accepts true or false.")]
        public bool? GatewayDurable { get; init; }

        /// <summary>
        /// Each limit below comes as a pair: a size or duration that enables the setting, and a
        /// without- flag that disables it. Both stay null when the setting is left as it is.
        /// </summary>
        [Option("gateway-buffer-max-size-mib", Description = "Enable the data gateway buffer size limit and set its size in MiB. Cannot be combined with a dedicated device stream buffer.")]
        public int? GatewayBufferMaxSizeInMebiBytes { get; init; }

        [Option("without-gateway-buffer-max-size", Description = "Disable the data gateway buffer size limit.")]
        public bool? WithoutGatewayBufferMaxSize { get; init; }

        [Option("gateway-message-ttl", Description = "Enable data gateway message time-to-live and set its duration, e.g. 1h or 2d3h.")]
        public TimeSpan? GatewayMessageTtl { get; init; }

        [Option("without-gateway-message-ttl", Description = "Disable data gateway message time-to-live.")]
        public bool? WithoutGatewayMessageTtl { get; init; }

        [Option("gateway-dedicated-buffer-max-size-mib", Description = "Enable a dedicated device stream buffer and set its maximum size in MiB. Cannot be combined with a gateway buffer size limit.")]
        public int? GatewayDedicatedBufferMaxSizeInMebiBytes { get; init; }

        [Option("without-gateway-dedicated-buffer", Description = "Disable the dedicated device stream buffer.")]
        public bool? WithoutGatewayDedicatedBuffer { get; init; }

        /// <summary>
        /// The interval is what turns packaging on in ToDataGatewayCommand. A packaging size given
        /// without an interval produces no packaging command.
        /// </summary>
        [Option("gateway-message-packaging-max-interval", Description = "Enable gateway message packaging and set its maximum batch interval, e.g. 5m. Requires the maximum batch size. Supported with Auto or File access paths.")]
        public TimeSpan? GatewayMessagePackagingMaxInterval { get; init; }

        [Option("gateway-message-packaging-max-size-mib", Description = "Maximum packaged batch size in MiB. Requires the maximum batch interval.")]
        public int? GatewayMessagePackagingMaxSizeInMebiBytes { get; init; }

        [Option("without-gateway-message-packaging", Description = "Disable data gateway message packaging.")]
        public bool? WithoutGatewayMessagePackaging { get; init; }
    #endregion

    #region Methods

    /// <summary>
    /// Checks only the gateway options, and adds every failure to the validator instead of stopping
    /// at the first one. Generic over the subtype so that the property lambdas type-check against
    /// the caller's own validator.
    /// </summary>
    protected void ValidateGateway<TParameters>(Validator<TParameters> validator) where TParameters : DataGatewayParametersBase
    {
        validator.ValueXorFlag(p => p.GatewayBufferMaxSizeInMebiBytes, p => p.WithoutGatewayBufferMaxSize);
        validator.ValueXorFlag(p => p.GatewayMessageTtl, p => p.WithoutGatewayMessageTtl);
        validator.ValueXorFlag(p => p.GatewayDedicatedBufferMaxSizeInMebiBytes, p => p.WithoutGatewayDedicatedBuffer);
        // The single packaging disable flag is paired with both packaging values, the interval and
        // the size.
        validator.ValueXorFlag(p => p.GatewayMessagePackagingMaxInterval, p => p.WithoutGatewayMessagePackaging);
        validator.ValueXorFlag(p => p.GatewayMessagePackagingMaxSizeInMebiBytes, p => p.WithoutGatewayMessagePackaging);
        validator.AllOrNone(
            "Gateway message packaging requires both the maximum batch interval and maximum batch size.",
            p => p.GatewayMessagePackagingMaxInterval,
            p => p.GatewayMessagePackagingMaxSizeInMebiBytes);

        // A null priority matches neither pattern, so an omitted option passes. For example, 11
        // fails while 0 and 10 pass.
        if (GatewayPriority is < 0 or > 10)
        {
            validator.AddError("Gateway priority must be between 0 and 10.");
        }

        // The `is <= 0` pattern also skips null. Zero and negative sizes are rejected.
        if (GatewayBufferMaxSizeInMebiBytes is <= 0)
        {
            validator.AddError("Gateway buffer maximum size must be greater than 0.");
        }

        if (GatewayDedicatedBufferMaxSizeInMebiBytes is <= 0)
        {
            validator.AddError("Gateway dedicated buffer maximum size must be greater than 0.");
        }

        if (GatewayMessagePackagingMaxSizeInMebiBytes is <= 0)
        {
            validator.AddError("Gateway message packaging maximum size must be greater than 0.");
        }

        // A lifted comparison with a null TimeSpan is false, so an omitted TTL passes, while
        // TimeSpan.Zero and negative durations fail.
        if (GatewayMessageTtl <= TimeSpan.Zero)
        {
            validator.AddError("Gateway message TTL must be greater than 0.");
        }

        if (GatewayMessagePackagingMaxInterval <= TimeSpan.Zero)
        {
            validator.AddError("Gateway message packaging maximum interval must be greater than 0.");
        }

        // Only the two enabling values conflict here. Disabling one setting while enabling the
        // other is allowed.
        if (GatewayBufferMaxSizeInMebiBytes != null && GatewayDedicatedBufferMaxSizeInMebiBytes != null)
        {
            validator.AddError("Gateway buffer size limit and dedicated device stream buffer cannot both be enabled.");
        }

        // Only the interval is checked, which is enough because AllOrNone already ties the size to
        // it. An omitted access path passes, even if the stored one is Telemetry.
        if (GatewayIotHubAccessPath == IotHubAccessPath.Telemetry && GatewayMessagePackagingMaxInterval != null)
        {
            validator.AddError("Gateway message packaging is supported only with Auto or File access paths.");
        }
    }

    #endregion

    /// <summary>
    /// Builds the SDK command from the parsed options, or returns null when no gateway setting was
    /// given.
    /// </summary>
    internal DataGatewayConfigCommand? ToDataGatewayCommand()
    {
        // Only `== true` counts, so a flag given as false acts as if it were omitted. The flag is
        // checked first, so if a size is also set, the size is dropped here.
        var bufferMaximalSize = WithoutGatewayBufferMaxSize == true
            ? new BufferMaximalSizeCommand { IsEnabled = false }
            : GatewayBufferMaxSizeInMebiBytes is { } bufferSize
                ? new BufferMaximalSizeCommand { IsEnabled = true, SizeInMebiBytes = bufferSize }
                : null;

        var messageTtl = WithoutGatewayMessageTtl == true
            ? new MessageTtlCommand { IsEnabled = false }
            : GatewayMessageTtl is { } ttl
                ? new MessageTtlCommand { IsEnabled = true, Duration = ttl }
                : null;

        var dedicatedBuffer = WithoutGatewayDedicatedBuffer == true
            ? new DedicatedDeviceStreamBufferCommand { IsEnabled = false }
            : GatewayDedicatedBufferMaxSizeInMebiBytes is { } dedicatedBufferSize
                ? new DedicatedDeviceStreamBufferCommand { IsEnabled = true, MaxSizeInMebiBytes = dedicatedBufferSize }
                : null;

        // The size is copied as is, even when it is null, because only the interval decides
        // whether packaging is enabled. For example, setting only the packaging size to 8 leaves
        // messagePackaging null.
        var messagePackaging = WithoutGatewayMessagePackaging == true
            ? new MessagePackagingCommand { IsEnabled = false }
            : GatewayMessagePackagingMaxInterval is { } packagingInterval
                ? new MessagePackagingCommand
                {
                    IsEnabled = true,
                    MaxBatchInterval = packagingInterval,
                    MaxBatchSizeInMebiBytes = GatewayMessagePackagingMaxSizeInMebiBytes,
                }
                : null;

        // The sub-commands are tested instead of the raw flags, so a without- flag given as false
        // and no value still count as nothing set.
        if (GatewayEnabled == null &&
            GatewayIotHubAccessPath == null &&
            GatewayPriority == null &&
            GatewayMessageCompression == null &&
            GatewayDurable == null &&
            bufferMaximalSize == null &&
            messageTtl == null &&
            dedicatedBuffer == null &&
            messagePackaging == null)
        {
            // Null tells the caller that no data-gateway setting was requested at all, unlike an
            // empty command.
            return null;
        }

        return new DataGatewayConfigCommand
        {
            IsEnabled = GatewayEnabled,
            IotHubAccessPath = GatewayIotHubAccessPath,
            Priority = GatewayPriority,
            MessageCompression = GatewayMessageCompression,
            IsDurable = GatewayDurable,
            BufferMaximalSize = bufferMaximalSize,
            MessageTtl = messageTtl,
            DedicatedDeviceStreamBuffer = dedicatedBuffer,
            MessagePackaging = messagePackaging,
        };
    }
    }
}
