/*
 * Declares the command-line options for assigning principals within an IoT Platform instance and
 * workspace, where principals are given either as user e-mail addresses or as object IDs.
 */
using Zenbedex.DataPlatform.Sdk.Core.Exceptions;
using Zenbedex.DataPlatform.Sdk.Core.Logging;
using Zenbedex.System.CommandLine;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Commands.Common;
using Evvano.IotPlatform.Cli.Telemetry;
using Evvano.IotPlatform.Sdk.Exceptions;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

internal class RbacEntraIdAssignCommand : IAppAsyncTaskCommand<InvocationContext>
{
    public class Parameters
    {
        /// <summary>
        /// Both list options are declared nullable, so code reading them has to handle null as well
        /// as an empty array.
        /// </summary>
        [Option("--email", "One or more user e-mail addresses to assign.")]
        public string[]? Emails { get; init; }

        [Option("--object-id", "One or more principal object IDs to assign.")]
        public Guid[]? ObjectIds { get; init; }

        /// <summary>
        /// The short aliases -i and -w are the same ones the other commands use for instance and
        /// workspace.
        /// </summary>
        [Option("--instance-label", "Label for IoT Platform instance", Aliases = new[] { "-i" })]
        public string? InstanceLabel { get; init; }

        [Option("--workspace", "Workspace ID / Name", Aliases = new[] { "-w" })]
        public string? Workspace { get; init; }
    }

    public async Task InvokeAsync(InvocationContext commandContext, Api api, [ServiceBinding] EvvanoCliTelemetryConfig? telemetryConfig)
    {
       
    }
}
