/*
 * Deletes a whole instance, looked up by its label, from the local configuration and commits the
 * change; an unknown label yields a parameter error before anything is deleted.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Instances;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Name("forget")]
[Desc("Forget default instance")]
public class InstanceForgetCommand(ConfigService configService) : IHandlingCommand<InstanceForgetCommand.Parameters>
{
    public CommandResponse Handle(InstanceForgetCommand.Parameters parameters, CancellationToken cancellationToken)
    {
        var configTransaction = configService.BeginTransaction();

        if (configTransaction.FindInstance(parameters.InstanceLabel) is not { } foundInstance)
        {
            return CommandResponse.BadParameters<InstanceForgetCommand.Parameters>("Instance defined by parameter '{0}' not found.", p => p.InstanceLabel);
        }

        configTransaction.DeleteInstance(foundInstance.InstanceLabel);

        configTransaction.Commit();

        // The account count comes from the instance object fetched before DeleteInstance, so it
        // reports how many accounts the instance had; for example, 3 accounts gives "deleted
        // including associated 3 accounts".
        return CommandResponse.Output($"Instance '{foundInstance.InstanceLabel}' deleted including associated {foundInstance.Accounts.Count} accounts.");
    }

    [CommandParameters]
    public class Parameters
    {
        [Argument("instance-label", Description = "Label of the existing instance to forget.")]
        public required string InstanceLabel { get; init; }
    }
}
