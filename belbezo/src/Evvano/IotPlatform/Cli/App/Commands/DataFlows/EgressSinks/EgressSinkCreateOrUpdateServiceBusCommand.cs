/*
 * Creates or updates an Azure Service Bus egress sink. The connection string, the description and
 * the optional example publish handler and stream group name go to the egress sink service; the
 * returned sink is formatted and a log line reports creation or update.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "create-or-update", "service-bus", Aliases = ["sb"], Description = "Create/Update Azure Service Bus Egress Sink")]
public class EgressSinkCreateOrUpdateServiceBusCommand(
    IEgressSinkService egressSinkService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<EgressSinkCreateOrUpdateServiceBusCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// The connection string is required through its parser; the remaining three values are
    /// nullable and forwarded unchanged.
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
        /// Sink type comes from a new EgressSinkCreateOrUpdateServiceBusOptions created on every
        /// read.
        /// </summary>
        public override string EgressSinkType => new EgressSinkCreateOrUpdateServiceBusOptions().GetEgressSinkType();
    }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Positional arguments must keep CreateOrUpdateServiceBusAsync's order: identifier,
        // connection string, description, publish handler, stream group name.
        var snapshot = await egressSinkService.CreateOrUpdateServiceBusAsync(parameters.EgressSinkIdentifier, parameters.ConnectionString, parameters.Description, parameters.ExamplePublishHandler, parameters.ExampleStreamGroupName, cancellationToken);

        formatter.Format(snapshot.EgressSink, config);

        // snapshot.Created picks the verb for the message.
        logger.LogInformation("Successfully {CreatedUpdated} egress sink.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
