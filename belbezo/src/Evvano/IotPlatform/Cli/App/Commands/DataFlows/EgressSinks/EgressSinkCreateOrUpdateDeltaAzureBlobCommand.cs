/*
 * Creates or updates a Delta egress sink stored in Azure Blob Storage. The parsed options go to
 * the egress sink service, the returned sink is printed with the local formatter, and a log line
 * says whether it was created or updated.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.Cli.App.Services;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[Command("data-flows", "egress-sink", "create-or-update", "delta", "azure-blob", "Create/Update Delta Egress Sink in Azure Blob Storage")]
public class EgressSinkCreateOrUpdateDeltaAzureBlobCommand(
    IEgressSinkService egressSinkService,
    ConfigOverwriteParameters configOverwriteParameters,
    ILogger<EgressSinkCreateOrUpdateDeltaAzureBlobCommand> logger,
    ILocalFormatter formatter)
{
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<EgressSinkIdentifierOptionParser>]
        EgressSinkIdentifierOption EgressSinkIdentifier,
        [ArgumentParser<RequiredConnectionStringOptionParser>]
        ConnectionStringOption Deltalake,
        [ArgumentParser<StreamGroupNameOptionParser>]
        StreamGroupNameOption? ExampleStreamGroupName,
        [ArgumentParser<DescriptionOptionParser>]
        DescriptionOption? Description) : EgressSinkParametersBase
    {
        /// <summary>
        /// Reports the sink type by asking a fresh EgressSinkCreateOrUpdateDeltaAzureBlobOptions
        /// object each time the property is read; the value comes from GetEgressSinkType on that
        /// type.
        /// </summary>
        public override string EgressSinkType => new EgressSinkCreateOrUpdateDeltaAzureBlobOptions().GetEgressSinkType();
    }

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext context, CancellationToken cancellationToken)
    {
        // The configuration combines Config with this command's parameters and is built before the
        // service call.
        IConfigurationObject config = configOverwriteParameters.CreateConfiguration(Config, parameters);

        var snapshot = await egressSinkService.CreateOrUpdateDeltaAzureBlobAsync(
            parameters.EgressSinkIdentifier,
            parameters.Deltalake,
            parameters.Description,
            parameters.ExampleStreamGroupName,
            cancellationToken);

        formatter.Format(snapshot.EgressSink, config);

        // The Created flag on the returned snapshot selects the word, so true logs 'Successfully
        // created egress sink.'
        logger.LogInformation("Successfully {CreatedUpdated} egress sink.", snapshot.Created ? "created" : "updated");

        return ExitCode.Success;
    }
}
