/*
 * Creates or updates an OpenTelemetry egress sink from an endpoint and optional credentials, then
 * formats the returned sink and logs whether it was created or updated.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "create-or-update", "open-telemetry", Aliases = ["otel"], Description = "Create/Update OpenTelemetry Egress Sink")]
public class EgressSinkCreateOrUpdateOtelCommand(
    IEgressSinkService egressSinkService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<EgressSinkCreateOrUpdateOtelCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Username, password and the remove-username flag are all nullable; the endpoint is required
    /// through its own parser.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<EgressSinkIdentifierOptionParser>]
        EgressSinkIdentifierOption EgressSinkIdentifier,
        [ArgumentParser<RequiredEndpointOptionParser>]
        EndpointOption Endpoint,
        [ArgumentParser<UsernameOptionParser>]
        UsernameOption? Username,
        [ArgumentParser<PasswordOptionParser>]
        PasswordOption? Password,
        [ArgumentParser<RemoveUsernameOptionParser>]
        RemoveUsernameOption? RemoveUsername,
        [ArgumentParser<StreamGroupNameOptionParser>]
        StreamGroupNameOption? ExampleStreamGroupName,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description) : EgressSinkParametersBase
    {
        public override string EgressSinkType => new EgressSinkCreateOrUpdateOtelOptions().GetEgressSinkType();
    }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Password is passed as given. The username value (null without the option) and the
        // removal flag (defaulting to false) are paired in one argument: only a remove-username
        // value of true gives (null, true), and only a username gives (name, false).
        var snapshot = await egressSinkService.CreateOrUpdateOtelAsync(
            parameters.EgressSinkIdentifier,
            parameters.Endpoint,
            parameters.Password,
            parameters.Description,
            parameters.ExampleStreamGroupName,
            username: new(parameters.Username?.Value, parameters.RemoveUsername?.Value ?? false),
            cancellationToken);

        // Only the EgressSink part of the snapshot is formatted; Created decides between 'created'
        // and 'updated' in the log.
        formatter.Format(snapshot.EgressSink, config);

        logger.LogInformation("Successfully {CreatedUpdated} egress sink.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
