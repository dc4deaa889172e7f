/*
 * Marks one existing account of a named instance as that instance's default in the local
 * configuration. The instance is found by label and the account by subject ID inside it. Only when
 * both exist is the default set and the transaction committed, so an unknown label or ID returns a
 * parameter error with nothing committed.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Instances;
using System.ComponentModel.DataAnnotations;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances;

[Name("use")]
[Desc("Set default instance account")]
public class InstanceAccountUseCommand(ConfigService instanceService) : IHandlingCommand<InstanceAccountUseCommand.Parameters>
{
    private readonly ConfigService _configService = instanceService ?? throw new ArgumentNullException(nameof(instanceService));

    public CommandResponse Handle(InstanceAccountUseCommand.Parameters parameters, CancellationToken cancellationToken)
    {
        var configTransaction = _configService.BeginTransaction();

        if (configTransaction.FindInstance(parameters.InstanceLabel) is not { } instance)
        {
            return CommandResponse.BadParameters<Parameters>("Instance defined by '{0}' not found.", p => p.InstanceLabel);
        }

        if (instance.FindAccount(parameters.SubjectId) is not { } account)
        {
            // The {{0}} escapes survive interpolation as a {0} placeholder for the SubjectId
            // option, and the hint names the instance whose accounts the user can list.
            return CommandResponse.BadParameters<Parameters>($"Account defined by '{{0}}' not found. Run 'belbezo instance show {instance.InstanceLabel}' to obtain IDs of available accounts.", p => p.SubjectId);
        }

        configTransaction.SetDefaultAccount(instance.InstanceLabel, account.SubjectId);
        // The instance is read again from the transaction after the change and before Commit; only
        // its label is used afterwards.
        instance = configTransaction.GetInstance(instance.InstanceLabel);
        configTransaction.Commit();

        return CommandResponse.Output($"Account '{account.GetDisplayId()}' sucessfully set as default for instance '{instance.InstanceLabel}'.");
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
