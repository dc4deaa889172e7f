/*
 * Fetches one ingress partition by its label through the partitioning administration client and
 * prints it with the local formatter. The output configuration comes from the shared overwrite
 * parameters.
 */
using Evvano.IotPlatform.Cli.App.Options;
using Evvano.IotPlatform.IngressManagement.Sdk;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Admin;

[Command("admin", "ingress-partitioning", "partition", "get", "Get Partition Info")]
public class AdminIngressPartitioningPartitionGetCommand(
    AdminIngressPartitioningParameters globalParameters,
    IPartitioningAdministrationClient adminClient,
    ILocalFormatter formatter,
    ConfigOverwriteParameters configOverwriteParameters)
{
    /// <summary>
    /// Command input is the partition label, plus whatever the AdminIngressPartitioningParameters
    /// base and IConfigParameters contribute.
    /// </summary>
    [UseSymbols]
    public record Parameters(
        [ArgumentParser<PartitionLabelOptionParser>]
        PartitionLabelOption PartitionLabel
    ) : AdminIngressPartitioningParameters, IConfigParameters;

    public async Task<ExitCode> InvokeAsync(Parameters parameters, InvocationContext _, CancellationToken cancellationToken)
    {
        var partition = await adminClient.GetPartitionAsync(parameters.PartitionLabel, cancellationToken: cancellationToken);

        // The configuration is built from Config alone; the command's own parameters are not
        // passed in.
        var config = configOverwriteParameters.CreateConfiguration(Config);

        formatter.Format(partition, config);

        return ExitCode.Success;
    }
}
