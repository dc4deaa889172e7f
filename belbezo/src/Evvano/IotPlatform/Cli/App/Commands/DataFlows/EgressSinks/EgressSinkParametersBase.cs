/*
 * Shared parameters for egress sink commands: a required positional sink name and an optional
 * enable flag, on top of the config-overwrite parameters.
 */
using Zenbedex.System.CommandLine.Commands.Parameters;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks;

[CommandParameters]
public class EgressSinkParametersBase : ConfigOverwriteParameters
{
    [Argument("name", "Egress Sink name")]
    public required string Name { get; init; }

    /// <summary>
    /// Being nullable, an omitted option stays null and can be told apart from an explicit false.
    /// </summary>
    [Option("is-enabled", Alias = "-e", Description = "Specifies whether to enable or disable the sending of messages to the Egress Sink. " +
        "By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.")]
    public bool? IsEnabled { get; init; }
}
