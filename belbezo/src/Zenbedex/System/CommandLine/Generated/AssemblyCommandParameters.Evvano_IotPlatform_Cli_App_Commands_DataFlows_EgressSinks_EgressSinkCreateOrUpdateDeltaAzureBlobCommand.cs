/*
 * Declares the positional argument and options for two egress-sink create-or-update commands, then
 * reads the parsed values back into each command's Parameters object. Each nested class pairs two
 * methods. RegisterSymbols builds the symbols, attaches them to the given Command and returns them
 * in a fixed-size array; CreateParameters takes that same array and the invocation context and
 * fills Parameters by array position. The array is the only state the two methods share, so
 * RegisterSymbols must run first and its returned array must be passed on unchanged. An option
 * that the optional filter rejects is never built or added, so its array slot stays null.
 */
namespace Zenbedex.System.CommandLine.Generated;

static partial class AssemblyCommandParameters_belbezo
{
    /// <summary>
    /// Symbol layout for the Delta Azure Blob variant: slot 0 is the sink name argument, slots 1
    /// and 2 are the required storage options, slot 3 is the enable flag, and slots 4 and 5 are the
    /// instance label and workspace.
    /// </summary>
    public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_EgressSinks_EgressSinkCreateOrUpdateDeltaAzureBlobCommand_Parameters
    {
        /// <summary>
        /// Builds each symbol in slot order and adds it to the command immediately, so the order of
        /// help and parsing follows the order of the blocks below. When argumentParsers has a
        /// parser for a type, that symbol converts its tokens through the parser; otherwise it uses
        /// the library's built-in conversion for the type.
        /// </summary>
        public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
        {
            // The size must equal the highest slot index plus one, because CreateParameters
            // indexes this array directly with the same numbers.
            var symbols = new global::System.CommandLine.Symbol[6];

            {
                // The positional argument skips the option filter, so it is always registered and
                // slot 0 is never null.
                var name = "name";
                var description = "Egress Sink name";
                global::System.CommandLine.Argument<string> argument;
                // TryGet is keyed by the symbol's value type, so one registered string parser is
                // used by every string-typed argument and option in this method.
                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                {
                    // Passing false as isDefault means the custom parser only converts tokens the
                    // user actually supplies; it is not used to produce a default when the
                    // argument is absent.
                    argument = new global::System.CommandLine.Argument<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(parser.ParseArgumentAdapted), false, description);
                }
                else
                {
                    argument = new global::System.CommandLine.Argument<string>(name, description);
                }
                // HelpName controls the placeholder shown in usage text, here rendered as
                // <string>.
                argument.HelpName = "string";
                var minimum = argument.Arity.MinimumNumberOfValues;
                var maximum = argument.Arity.MaximumNumberOfValues;
                // Forces the argument to need at least one value while keeping the existing
                // maximum. For example, an arity of (0, 1) becomes (1, 1), while (1, 1) stays
                // unchanged, so a missing sink name is a parse error.
                argument.Arity = new global::System.CommandLine.ArgumentArity(minimum != 0 ? minimum : 1, maximum);
                symbols[0] = argument;
                command.Add(argument);
            }

            {
                var name = "--connection-string";
                var description = "[Config] Connection string for the target Azure Storage account.";
                // OptionInfo carries the option's name and description so the filter can decide
                // whether this option belongs on the command.
                var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                // A null filter accepts every option; a filter returning false skips the whole
                // block, leaving symbols[1] null.
                if (optionFilter is null || optionFilter.Invoke(info))
                {
                    global::System.CommandLine.Option<string> option;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                    {
                        // Same construction as the argument: the adapted custom parser converts
                        // supplied tokens only, because isDefault is false.
                        option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(parser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        option = new global::System.CommandLine.Option<string>(name, description);
                    }
                    // Marked required, so parsing fails when the option is absent. This matches
                    // the non-nullable read in CreateParameters.
                    option.IsRequired = true;
                    option.ArgumentHelpName = "string";
                    // With this false, a command line such as "--connection-string a b" gives the
                    // option only "a"; "b" is left for other symbols.
                    option.AllowMultipleArgumentsPerToken = false;
                    // The short alias -s is accepted wherever --connection-string is.
                    option.AddAlias("-s");
                    symbols[1] = option;
                    command.Add(option);
                }
            }

            {
                var name = "--container-name";
                var description = "[Config] Name of the target blob container.";
                var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                if (optionFilter is null || optionFilter.Invoke(info))
                {
                    global::System.CommandLine.Option<string> option;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                    {
                        option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(parser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        option = new global::System.CommandLine.Option<string>(name, description);
                    }
                    // The container name is also required, so both storage settings must be given
                    // on every invocation of this command.
                    option.IsRequired = true;
                    option.ArgumentHelpName = "string";
                    option.AllowMultipleArgumentsPerToken = false;
                    // In this command -c means --container-name; the Event Hub command below uses
                    // -c for its connection string instead.
                    option.AddAlias("-c");
                    symbols[2] = option;
                    command.Add(option);
                }
            }

            {
                var name = "--is-enabled";
                var description = "Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.";
                var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                if (optionFilter is null || optionFilter.Invoke(info))
                {
                    // Typed as nullable bool, so leaving the option out can be told apart from an
                    // explicit false when CreateParameters reads it.
                    global::System.CommandLine.Option<bool?> option;
                    if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var parser))
                    {
                        option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(parser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        option = new global::System.CommandLine.Option<bool?>(name, description);
                    }
                    // Unlike the string options, no ArgumentHelpName is set here, so help uses the
                    // library's own placeholder for this option.
                    option.AllowMultipleArgumentsPerToken = false;
                    option.AddAlias("-e");
                    symbols[3] = option;
                    command.Add(option);
                }
            }

            {
                // Instance label and workspace are optional here and read with the nullable
                // getters, so an absent value is distinct from an empty string.
                var name = "--instance-label";
                var description = "Label for IoT Platform instance";
                var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                if (optionFilter is null || optionFilter.Invoke(info))
                {
                    global::System.CommandLine.Option<string> option;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                    {
                        option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(parser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        option = new global::System.CommandLine.Option<string>(name, description);
                    }
                    option.ArgumentHelpName = "string";
                    option.AllowMultipleArgumentsPerToken = false;
                    option.AddAlias("-i");
                    symbols[4] = option;
                    command.Add(option);
                }
            }

            {
                // Workspace takes slot 5, the last slot in this command's six-element array.
                var name = "--workspace";
                var description = "Workspace ID / Name";
                var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                if (optionFilter is null || optionFilter.Invoke(info))
                {
                    global::System.CommandLine.Option<string> option;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                    {
                        option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(parser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        option = new global::System.CommandLine.Option<string>(name, description);
                    }
                    option.ArgumentHelpName = "string";
                    option.AllowMultipleArgumentsPerToken = false;
                    option.AddAlias("-w");
                    symbols[5] = option;
                    command.Add(option);
                }
            }

            // The array is returned even when filtered options left gaps; callers must keep it and
            // pass it to CreateParameters.
            return symbols;
        }

        /// <summary>
        /// Maps each symbol slot to a Parameters property. The first number in each call must match
        /// the slot RegisterSymbols used, and nameof supplies the property name, such as
        /// "ContainerName", alongside it.
        /// </summary>
        public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateDeltaAzureBlobCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
        {
            // All values come from the single parse result attached to this invocation's binding
            // context.
            var result = context.BindingContext.ParseResult;

            return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateDeltaAzureBlobCommand.Parameters()
            {
                // Slot 0 is read as an argument, not an option, matching the Argument<string>
                // stored there.
                Name = /* Argument */ GetValueForArgument<string>(0, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateDeltaAzureBlobCommand.Parameters.Name), result, symbols),
                ConnectionString = /* Option */ GetValueForOption<string>(1, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateDeltaAzureBlobCommand.Parameters.ConnectionString), result, symbols),
                ContainerName = /* Option */ GetValueForOption<string>(2, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateDeltaAzureBlobCommand.Parameters.ContainerName), result, symbols),
                IsEnabled = /* Option */ GetValueForOptionNullable<bool?>(3, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateDeltaAzureBlobCommand.Parameters.IsEnabled), result, symbols),
                InstanceLabel = /* Option */ GetValueForOptionNullable<string?>(4, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateDeltaAzureBlobCommand.Parameters.InstanceLabel), result, symbols),
                Workspace = /* Option */ GetValueForOptionNullable<string?>(5, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateDeltaAzureBlobCommand.Parameters.Workspace), result, symbols),
            };
        }
    }

    /// <summary>
    /// Symbol layout for the Event Hub variant: slot 0 is the sink name, slots 1 to 3 are the
    /// connection settings, slot 4 is the enable flag, and slots 5 and 6 are the instance label and
    /// workspace.
    /// </summary>
    public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_EgressSinks_EgressSinkCreateOrUpdateEventHubCommand_Parameters
    {
        /// <summary>
        /// Same construction pattern as the Delta Azure Blob method, but with seven symbols and no
        /// option marked required.
        /// </summary>
        public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
        {
            // Seven slots, matching indices 0 to 6 used by CreateParameters below.
            var symbols = new global::System.CommandLine.Symbol[7];

            {
                var name = "name";
                var description = "Egress Sink name";
                global::System.CommandLine.Argument<string> argument;
                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                {
                    argument = new global::System.CommandLine.Argument<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(parser.ParseArgumentAdapted), false, description);
                }
                else
                {
                    argument = new global::System.CommandLine.Argument<string>(name, description);
                }
                argument.HelpName = "string";
                var minimum = argument.Arity.MinimumNumberOfValues;
                var maximum = argument.Arity.MaximumNumberOfValues;
                // Same arity adjustment as before: a zero minimum becomes one, so the sink name
                // cannot be omitted.
                argument.Arity = new global::System.CommandLine.ArgumentArity(minimum != 0 ? minimum : 1, maximum);
                symbols[0] = argument;
                command.Add(argument);
            }

            {
                var name = "--connection-string";
                // Not marked required. Connection-string and Entra ID setups use different
                // options, so this registration marks none of the three connection options as
                // required and accepts any combination of them.
                var description = "[Config] Connection string to Event Hub. Do not provide if you use Microsoft Entra ID authentication (endpoint and event-hub-name arguments).";
                var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                if (optionFilter is null || optionFilter.Invoke(info))
                {
                    global::System.CommandLine.Option<string> option;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                    {
                        option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(parser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        option = new global::System.CommandLine.Option<string>(name, description);
                    }
                    option.ArgumentHelpName = "string";
                    option.AllowMultipleArgumentsPerToken = false;
                    // Here -c is the alias for --connection-string.
                    option.AddAlias("-c");
                    symbols[1] = option;
                    command.Add(option);
                }
            }

            {
                // Has no short alias, so it can be given only by its full name.
                var name = "--endpoint";
                var description = "[Config] Event Hub endpoint. Required if you use Microsoft Entra ID authentication. Example: sb://<namespace>.servicebus.windows.net/. The platform service principal must be assigned Azure Event Hubs Data Sender role.";
                var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                if (optionFilter is null || optionFilter.Invoke(info))
                {
                    global::System.CommandLine.Option<string> option;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                    {
                        option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(parser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        option = new global::System.CommandLine.Option<string>(name, description);
                    }
                    option.ArgumentHelpName = "string";
                    option.AllowMultipleArgumentsPerToken = false;
                    // If the filter rejects this option, symbols[2] stays null, yet
                    // CreateParameters still reads index 2 for Endpoint.
                    symbols[2] = option;
                    command.Add(option);
                }
            }

            {
                // Also has no short alias and is not marked required; it is meant to be paired
                // with --endpoint.
                var name = "--event-hub-name";
                var description = "[Config] Name of the Event Hub. Required if you use Microsoft Entra ID authentication.";
                var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                if (optionFilter is null || optionFilter.Invoke(info))
                {
                    global::System.CommandLine.Option<string> option;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                    {
                        option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(parser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        option = new global::System.CommandLine.Option<string>(name, description);
                    }
                    option.ArgumentHelpName = "string";
                    option.AllowMultipleArgumentsPerToken = false;
                    symbols[3] = option;
                    command.Add(option);
                }
            }

            {
                var name = "--is-enabled";
                var description = "Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.";
                var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                if (optionFilter is null || optionFilter.Invoke(info))
                {
                    // Same nullable bool handling as in the blob command, so "not given" and
                    // "false" stay distinct.
                    global::System.CommandLine.Option<bool?> option;
                    if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var parser))
                    {
                        option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(parser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        option = new global::System.CommandLine.Option<bool?>(name, description);
                    }
                    option.AllowMultipleArgumentsPerToken = false;
                    option.AddAlias("-e");
                    // The enable flag sits at slot 4 here, one slot later than in the blob
                    // command, because of the extra connection option.
                    symbols[4] = option;
                    command.Add(option);
                }
            }

            {
                var name = "--instance-label";
                var description = "Label for IoT Platform instance";
                var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                if (optionFilter is null || optionFilter.Invoke(info))
                {
                    global::System.CommandLine.Option<string> option;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                    {
                        option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(parser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        option = new global::System.CommandLine.Option<string>(name, description);
                    }
                    option.ArgumentHelpName = "string";
                    option.AllowMultipleArgumentsPerToken = false;
                    option.AddAlias("-i");
                    // Instance label moves to slot 5 and workspace to slot 6 in this command.
                    symbols[5] = option;
                    command.Add(option);
                }
            }

            {
                var name = "--workspace";
                var description = "Workspace ID / Name";
                var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                if (optionFilter is null || optionFilter.Invoke(info))
                {
                    global::System.CommandLine.Option<string> option;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                    {
                        option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(parser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        option = new global::System.CommandLine.Option<string>(name, description);
                    }
                    option.ArgumentHelpName = "string";
                    option.AllowMultipleArgumentsPerToken = false;
                    option.AddAlias("-w");
                    symbols[6] = option;
                    command.Add(option);
                }
            }

            // Returned for the caller to pass into this class's CreateParameters; the array from
            // the blob command has a different layout and cannot be used here.
            return symbols;
        }

        /// <summary>
        /// Fills the Event Hub Parameters by slot index, using the same layout RegisterSymbols
        /// built above.
        /// </summary>
        public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateEventHubCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
        {
            var result = context.BindingContext.ParseResult;

            return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateEventHubCommand.Parameters()
            {
                // The sink name is the only value read with the non-nullable argument getter;
                // every other value is read with a nullable getter.
                Name = /* Argument */ GetValueForArgument<string>(0, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateEventHubCommand.Parameters.Name), result, symbols),
                ConnectionString = /* Option */ GetValueForOptionNullable<string?>(1, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateEventHubCommand.Parameters.ConnectionString), result, symbols),
                Endpoint = /* Option */ GetValueForOptionNullable<string?>(2, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateEventHubCommand.Parameters.Endpoint), result, symbols),
                EventHubName = /* Option */ GetValueForOptionNullable<string?>(3, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateEventHubCommand.Parameters.EventHubName), result, symbols),
                IsEnabled = /* Option */ GetValueForOptionNullable<bool?>(4, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateEventHubCommand.Parameters.IsEnabled), result, symbols),
                InstanceLabel = /* Option */ GetValueForOptionNullable<string?>(5, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateEventHubCommand.Parameters.InstanceLabel), result, symbols),
                Workspace = /* Option */ GetValueForOptionNullable<string?>(6, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateEventHubCommand.Parameters.Workspace), result, symbols),
            };
        }
    }
}
