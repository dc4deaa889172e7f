/*
 * Declares the options for creating a provisioning token and marks the command's result as
 * ProvisioningTokenCreateOutput. Each option binds to an init-only property of the nested
 * Parameters class. Three properties fall back to property initializers and one option carries a
 * text default, while the remaining strings stay null when omitted. Only DisplayName is marked
 * required.
 */
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Commands.Validation;
using Zenbedex.System.CommandLine.Naming;
using Zenbedex.System.CommandLine.Resources;
using Evvano.IotPlatform.Cli.App.Commands.Common.Presentation;
using Evvano.IotPlatform.Cli.App.Executor;
using Evvano.IotPlatform.Sdk.Common.Configuration;
using System;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens;

[CommandOutputType<ProvisioningTokenCreateOutput>]
internal partial class ProvisioningTokenCreateCommand
{
    [Parameters]
    public partial class Parameters
    {
        /// <summary>
        /// The required modifier forces any object initializer that builds Parameters to set this
        /// property, unlike every other option here.
        /// </summary>
        [Option("--display-name", "-n", Description = "Display name")]
        public required string DisplayName { get; init; }

        /// <summary>
        /// The default is text in the same unit format the description gives, so 30d stands for 30
        /// days; by that format 2d3h30m works out to 48 + 3 + 0.5 = 51.5 hours.
        /// </summary>
        [Option("--max-registration-token-lifetime", "-l", DefaultValue = "30d", Description = "A constraint for all provisioning operations created with that token to limit the lifetime of created RTs. Kubernetes-style format: <number><unit>, where <number> represents the numerical value of the duration, and <unit> represents the unit of time. Examples: '1h' (1 hour) , '5m' (5 minutes), '10s' (10 seconds), '2d3h30m' (2 days, 3 hours and 30 minutes)")]
        public TimeSpan? MaxRegistrationTokenLifetime { get; init; }

        /// <summary>
        /// The initializer yields Allowed whenever the option is not set, which is the first policy
        /// listed in the description.
        /// </summary>
        [Option("--registration-token-lifetime-override-mode", "-r", Description = "Determines the policy for changing RT lifetime during the approval of the provisioning operation. Possible values: allowed (can be overridden), disabled (cannot be overridden), enforce (must be overridden).")]
        public RegistrationTokenLifetimeOverrideMode RegistrationTokenLifetimeOverrideMode { get; init; } = RegistrationTokenLifetimeOverrideMode.Allowed;

        /// <summary>
        /// Defaults to DeviceAndTechnicianAllow, the mode in which both the device and the
        /// technician may change the device ID.
        /// </summary>
        [Option("--device-id-override-mode", "-m", Description = "Determines the policy for changing the device’s identity (device id). Possible values: device-enforce (device must override during initialization), device-and-technician-allow (both device and technician during approval can override), technician-enforce (technician must override during approval), technician-allow (technician can override during approval), disable (neither device nor technician can override), device-allow (device can override during initialization).")]
        public DeviceIdOverrideMode DeviceIdOverrideMode { get; init; } = DeviceIdOverrideMode.DeviceAndTechnicianAllow;

        /// <summary>
        /// Null when no device ID is passed.
        /// </summary>
        [Option("--device-id", "-d", Description = "Device ID")]
        public string? DeviceId { get; init; }

        /// <summary>
        /// The explicit false equals the bool default, so leaving the flag out keeps it false.
        /// </summary>
        [Option("--allow-infinite-registration-token-lifetime", "-a", Description = "Determines whether a registration token with an infinite lifetime is allowed to be created.")]
        public bool AllowInfiniteRegistrationTokenLifetime { get; init; } = false;

        /// <summary>
        /// This option and --workspace stay null when omitted, and they use the same names and
        /// short aliases as the list command's options.
        /// </summary>
        [Option("--instance-label", "-i", Description = "Label for IoT Platform instance")]
        public string? InstanceLabel { get; init; }

        [Option("--workspace", "-w", Description = "Workspace ID / Name")]
        public string? Workspace { get; init; }
    }
}
