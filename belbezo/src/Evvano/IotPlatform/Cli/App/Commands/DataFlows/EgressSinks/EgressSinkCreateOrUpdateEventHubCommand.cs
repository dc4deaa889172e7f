/*
 * Creates or updates an Azure Event Hub egress sink. The connection string, the description and
 * the optional example publish handler and stream group name go to the egress sink service, then
 * the returned sink is formatted and the outcome logged.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "create-or-update", "event-hub", Aliases = ["eh"], Description = "Create/Update Azure Event Hub Egress Sink")]
public class EgressSinkCreateOrUpdateEventHubCommand(
    IEgressSinkService egressSinkService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<EgressSinkCreateOrUpdateEventHubCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// The connection string uses the required parser; the example publish handler, example stream
    /// group name and description are nullable and forwarded unchanged.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<EgressSinkIdentifierOptionParser>]
        EgressSinkIdentifierOption EgressSinkIdentifier,
        [ArgumentParser<RequiredConnectionStringOptionParser>]
        ConnectionStringOption ConnectionString,
        [ArgumentParser<PublishHandlerOptionParser>]
        PublishHandlerOption? ExamplePublishHandler,
        [ArgumentParser<StreamGroupNameOptionParser>]
        StreamGroupNameOption? ExampleStreamGroupName,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description) : EgressSinkParametersBase
    {
        /// <summary>
        /// Sink type comes from a new EgressSinkCreateOrUpdateEventHubOptions instance on every
        /// read.
        /// </summary>
        public override string EgressSinkType => new EgressSinkCreateOrUpdateEventHubOptions().GetEgressSinkType();
    }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Arguments are positional, so their order must match CreateOrUpdateEventHubAsync:
        // identifier, connection string, description, then publish handler and stream group name.
        var snapshot = await egressSinkService.CreateOrUpdateEventHubAsync(parameters.EgressSinkIdentifier, parameters.ConnectionString, parameters.Description, parameters.ExamplePublishHandler, parameters.ExampleStreamGroupName, cancellationToken);

        formatter.Format(snapshot.EgressSink, config);

        logger.LogInformation("Successfully {CreatedUpdated} egress sink.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
