/*
 * Looks up the workspace given by the name argument and prints, as JSON, the descriptor fetched
 * for its id.
 */
using System.CommandLine.Invocation;
using Zenbedex.DataPlatform.Sdk.Core.Logging;
using Zenbedex.System.CommandLine;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Commands.Common;
using Evvano.IotPlatform.Cli.Telemetry;
using Evvano.IotPlatform.Sdk.Common.Json;
using Evvano.IotPlatform.WorkspaceManagement.Sdk.Contracts;

namespace Evvano.IotPlatform.Cli.App.Commands.Workspaces;

[OutputDescription("Returns created workspace descriptor.")]
internal class WorkspaceCreateCommand : IAppAsyncTaskCommand<InvocationContext>
{
    public class Parameters
    {
        [Argument("name", "Workspace name")]
        public required string Name { get; init; }

        [Option("--instance-label", "Label for IoT Platform instance", Aliases = new[] { "-i" })]
        public string? InstanceLabel { get; init; }
    }

    public async Task InvokeAsync(InvocationContext commandContext, Parameters parameters, Api api, [ServiceBinding] EvvanoCliTelemetryConfig? telemetryConfig)
    {
        // The name is turned into an id first because GetWorkspaceAsync is called with the
        // resolved id, not with the name the user typed.
        var id = await ApiAppExtensions.ResolveWorkspaceAsync(api, parameters.Name);
        // The fetched model is written to the console as it is; this is the descriptor the output
        // description refers to.
        var model = await api.Client.GetWorkspaceAsync(id);

        commandContext.Console.Json(model);
    }
}
