/*
 * Handles "logout". It clears the cached tokens through the authentication service. With
 * --delete-config (-d) it also deletes the user configuration file. It then reports what it did in
 * a single output line, naming the deleted file when one was found.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Evvano.IotPlatform.Cli.App.Accounts;
using Evvano.IotPlatform.Cli.App.Instances;
using System.Text;

namespace Evvano.IotPlatform.Cli.App.Commands.Auth;

[Name("logout")]
[TopLevel(Position = 2)]
[Tag("other")]
[Desc("Log out to remove access to IoT platform")]
public class LogoutCommand : IHandlingCommand<LogoutCommand.Parameters>
{
    readonly IAuthenticationService _authenticationService;
    readonly ConfigService _configService;

    public LogoutCommand(IAuthenticationService authenticationService, ConfigService instanceManagementService)
    {
        _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        _configService = instanceManagementService ?? throw new ArgumentNullException(nameof(instanceManagementService));
    }

    public CommandResponse Handle(Parameters parameters, CancellationToken cancellationToken)
    {
        // Tokens are cleared whether or not the config is deleted.
        _authenticationService.Logout();

        // The lookup comes before DeleteConfig so the message can still name the path that is
        // about to be removed.
        string? location = _configService.FindConfigFileLocation();

        if (parameters.DeleteConfig)
        {
            _configService.DeleteConfig();
        }

        StringBuilder builder = new();

        builder.Append("Logout successful.");

        if (parameters.DeleteConfig)
        {
            // A null location means no config file was found, so the message says it was already
            // gone.
            if (location is not null)
            {
                builder.Append($" User configuration file '{location}' was deleted respectively.");
            }
            else
            {
                builder.Append(" User configuration file has already been deleted.");
            }
        }

        return CommandResponse.Output(builder.ToString());
    }   

    [CommandParameters]
    public class Parameters
    {
        [Option("delete-config", Alias = "d", DefaultValue = false, Description = "Delete configuration file")]
        public bool DeleteConfig { get; init; }
    }
}
