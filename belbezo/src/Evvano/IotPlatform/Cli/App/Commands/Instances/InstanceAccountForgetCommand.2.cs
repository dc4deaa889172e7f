/*
 * Removes one account from a named instance in the local configuration. The instance is looked up
 * by label, then the account within it by subject ID. Only when both are found is the account
 * deleted and the transaction committed. Either failed lookup returns a parameter error without
 * reaching Commit.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Instances;
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Name("forget")]
[Desc("Forget default instance account")]
public class InstanceAccountForgetCommand(ConfigService instanceService) : IHandlingCommand<InstanceAccountForgetCommand.Parameters>
{
    private readonly ConfigService _configService = instanceService ?? throw new ArgumentNullException(nameof(instanceService));

    public CommandResponse Handle(InstanceAccountForgetCommand.Parameters parameters, CancellationToken cancellationToken)
    {
        var configTransaction = _configService.BeginTransaction();

        if (configTransaction.FindInstance(parameters.InstanceLabel) is not { } instance)
        {
            return CommandResponse.BadParameters<Parameters>("Instance defined by '{0}' not found.", p => p.InstanceLabel);
        }

        if (instance.FindAccount(parameters.SubjectId) is not { } account)
        {
            // The doubled braces leave a literal {0} after interpolation, so BadParameters can
            // fill it for the SubjectId option while the instance label is embedded directly.
            return CommandResponse.BadParameters<Parameters>($"Account defined by '{{0}}' not found. Run 'belbezo instance show {instance.InstanceLabel}' to obtain IDs of available accounts.", p => p.SubjectId);
        }

        configTransaction.DeleteAccount(instance.InstanceLabel, account.SubjectId);
        configTransaction.Commit();

        // The account and instance objects were captured before the delete, so their IDs are still
        // available for the message.
        return CommandResponse.Output($"Account '{account.GetDisplayId()}' sucessfully deleted from instance '{instance.InstanceLabel}'.");
    }

    [CommandParameters]
    public class Parameters
    {
        [Option("--instance-label", Alias = "-i", Description = "Label of the existing instance")]
        public required string InstanceLabel { get; init; }

        [Option("--subject-id", Alias = "-s", Description = "Account ID GUID")]
        public required Guid SubjectId { get; init; }
    }
}
