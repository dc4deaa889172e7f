/*
 * Creates or updates the platform-stream egress route for a stream and egress source. No sink name
 * is taken; the route service receives the stream, filter, condition, description, source and
 * token.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;

[Command("data-flows", "stream", "egress-route", "create-or-update", "platform-stream", Aliases = ["ps"], Description =
"Create/Update Platform Stream Egress Route. The only egress sink valid is 'platform-stream' and the input must be 'Raw'.")]
public class StreamEgressRouteCreateOrUpdatePlatformStreamCommand(
    IRouteService routeService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<StreamEgressRouteCreateOrUpdatePlatformStreamCommand> logger,
    ILocalFormatter formatter)
{
    /// <summary>
    /// Unlike the other route create-or-update commands, there is no EgressSinkName parameter;
    /// filter, condition and description are nullable.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<StreamNameOptionParser>]
        StreamNameOption StreamName,
        [ArgumentParser<EgressSourceOptionParser>]
        EgressSourceOption EgressSource,
        [ArgumentParser<SqlFilterOptionParser>]
        SqlFilterOption? Filter,
        [ArgumentParser<StreamEgressRouteConditionOptionParser>]
        StreamEgressRouteConditionOption? Condition,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description) : StreamEgressRouteParametersBase
    {
        /// <summary>
        /// Sink type is read from a new StreamEgressRouteCreateOrUpdatePlatformStreamOptions on
        /// each access; it is the only sink identification this record carries.
        /// </summary>
        public override string EgressSinkType => new StreamEgressRouteCreateOrUpdatePlatformStreamOptions().GetEgressSinkType();
    }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        // Arguments are named, and no sink name is among them.
        var snapshot = await routeService.CreateOrUpdatePlatformStreamAsync(
            streamName: parameters.StreamName,
            filter: parameters.Filter,
            condition: parameters.Condition,
            description: parameters.Description,
            source: parameters.EgressSource,
            cancellationToken: cancellationToken);

        // The snapshot's EgressRoute is printed and Created picks the log verb.
        formatter.Format(snapshot.EgressRoute, config);

        logger.LogInformation("Successfully {CreatedUpdated} egress route.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
