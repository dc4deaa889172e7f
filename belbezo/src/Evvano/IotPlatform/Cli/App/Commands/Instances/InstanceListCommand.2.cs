/*
 * Lists the configured instances by reading them straight from the config service, without opening
 * a transaction, and returns each one's label and metadata URI.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Instances;
using System.CommandLine;
using System.CommandLine.Invocation;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Name("list")]
[Desc("List available instances")]
public class InstanceListCommand(ConfigService instanceService) : IHandlingCommand
{
    private readonly ConfigService _configService = instanceService ?? throw new ArgumentNullException(nameof(instanceService));

    public CommandResponse Handle(CancellationToken cancellationToken)
    {
        var instances = _configService.ListInstances();
        // The anonymous projection limits the output to these two fields; how they are rendered is
        // left to CommandResponse.
        return CommandResponse.Output(instances.Select(i => new
        {
            InstanceLabel = i.InstanceLabel,
            InstanceUri = i.Metadata.InstanceUri,
        }));
    }
}
