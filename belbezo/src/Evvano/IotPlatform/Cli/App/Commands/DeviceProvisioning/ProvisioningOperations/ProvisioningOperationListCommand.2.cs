/*
 * Declares the options accepted by the provisioning-operation list command and marks its result as
 * an array of ProvisioningOperationModel, with each option bound to an init-only property of the
 * nested Parameters class.
 */
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Commands.Validation;
using Zenbedex.System.CommandLine.Naming;
using Zenbedex.System.CommandLine.Resources;
using Evvano.IotPlatform.Cli.App.Commands.Common.Presentation;
using Evvano.IotPlatform.Cli.App.Executor;
using Evvano.IotPlatform.Sdk.Common.Configuration;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations;

[CommandOutputType<ProvisioningOperationModel[]>]
internal partial class ProvisioningOperationListCommand
{
    [Parameters]
    public partial class Parameters
    {
        /// <summary>
        /// Nullable, so an omitted state stays null rather than taking the enum's first value.
        /// </summary>
        [Option("--provisioning-operation-state", "-s", Description = "Provisioning Operation state")]
        public ProvisioningOperationState? State { get; init; }

        /// <summary>
        /// Null when --instance-label is not given.
        /// </summary>
        [Option("--instance-label", "-i", Description = "Label for IoT Platform instance")]
        public string? InstanceLabel { get; init; }

        /// <summary>
        /// Likewise null when -w is absent.
        /// </summary>
        [Option("--workspace", "-w", Description = "Workspace ID / Name")]
        public string? Workspace { get; init; }
    }
}
