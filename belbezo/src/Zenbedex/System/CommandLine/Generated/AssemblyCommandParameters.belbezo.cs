/*
 * Builds the command-line options and positional arguments for three stream egress-route commands
 * (get, list, delete), then reads the parsed values back into each command's Parameters object.
 * Each nested class pairs RegisterSymbols with CreateParameters. RegisterSymbols stores each
 * created symbol in a fixed slot of a five-element array and attaches it to the command.
 * CreateParameters later reads the same slots by index. An optional OptionFilter can leave options
 * out, and an optional ArgumentParsers set can take over how values are parsed. RegisterSymbols
 * must therefore run first, and its returned array must be the one passed to CreateParameters.
 */
#pragma warning disable
#nullable enable

namespace Zenbedex.System.CommandLine.Generated
{
    internal static partial class AssemblyCommandParameters_belbezo
    {
        /// <summary>
        /// Options for the get command: three required name options with short aliases -g, -s and
        /// -n, plus optional --instance-label (-i) and --workspace (-w).
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_EgressRoutes_StreamEgressRouteGetCommand_Parameters
        {
            /// <summary>
            /// Creates each option in a fixed order and writes it to result at index 0 to 4. An
            /// option the filter rejects is neither created nor added, so its slot stays null. The
            /// serviceProvider parameter is not read in this method.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // The array length and each hard-coded index must stay in step with the indices
                // used in CreateParameters below. Adding or reordering an option means changing
                // both methods.
                global::System.CommandLine.Symbol[] result = new global::System.CommandLine.Symbol[5];

                // --stream-group-name
                {
                    // The name and description are wrapped before the filter runs, so the filter
                    // decides from them alone whether the option exists at all.
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--stream-group-name", "Stream Group name");
                    // A null filter keeps every option. Otherwise the filter's boolean result
                    // decides, and a rejected option leaves result[0] null and the command without
                    // --stream-group-name.
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        // If a parser for string is registered, it takes over value parsing.
                        // Otherwise the library's built-in string conversion is used.
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            // isDefault is false, so the custom parser runs only on tokens
                            // actually given, not to produce a value when the option is absent.
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        // Makes the parser report an error when --stream-group-name (or -g) is
                        // missing from the command line entirely.
                        option.IsRequired = true;
                        // Sets the placeholder shown after the option name in help output.
                        option.ArgumentHelpName = "string";
                        // With this false, "-g a b" gives -g only the value "a", and "b" is left
                        // for other symbols rather than becoming a second value of this option.
                        option.AllowMultipleArgumentsPerToken = false;
                        // Keeps the existing maximum but raises a zero minimum to one. For
                        // example, an arity of (0,1) becomes (1,1), while (1,1) is left unchanged.
                        // IsRequired covers the option being absent; this change covers the option
                        // being present with no value, such as a bare "-g".
                        var minArity = option.Arity.MinimumNumberOfValues;
                        var maxArity = option.Arity.MaximumNumberOfValues;
                        if (minArity == 0) minArity = 1;
                        option.Arity = new global::System.CommandLine.ArgumentArity(minArity, maxArity);
                        // The alias is added after the arity is set. Both spellings resolve to the
                        // same option object.
                        option.AddAlias("-g");
                        // Slot 0 is read back as StreamGroupName in CreateParameters.
                        result[0] = option;
                        // Only options that pass the filter are attached, so help and parsing show
                        // just those.
                        command.AddOption(option);
                    }
                }

                // --stream-name
                {
                    // Same pattern as --stream-group-name, stored in slot 1 with alias -s.
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--stream-name", "Stream name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        option.IsRequired = true;
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        var minArity = option.Arity.MinimumNumberOfValues;
                        var maxArity = option.Arity.MaximumNumberOfValues;
                        if (minArity == 0) minArity = 1;
                        option.Arity = new global::System.CommandLine.ArgumentArity(minArity, maxArity);
                        option.AddAlias("-s");
                        result[1] = option;
                        command.AddOption(option);
                    }
                }

                // --egress-route-name
                {
                    // Same pattern, stored in slot 2 with alias -n.
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--egress-route-name", "Egress Route name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        option.IsRequired = true;
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        var minArity = option.Arity.MinimumNumberOfValues;
                        var maxArity = option.Arity.MaximumNumberOfValues;
                        if (minArity == 0) minArity = 1;
                        option.Arity = new global::System.CommandLine.ArgumentArity(minArity, maxArity);
                        option.AddAlias("-n");
                        result[2] = option;
                        command.AddOption(option);
                    }
                }

                // --instance-label
                {
                    // Optional option: unlike the three above, it sets no IsRequired and keeps the
                    // library's default arity, so leaving it out is not a parse error.
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // The -i alias and slot 3 match the list and delete commands, so all three
                        // commands share this spelling.
                        option.AddAlias("-i");
                        result[3] = option;
                        command.AddOption(option);
                    }
                }

                // --workspace
                {
                    // Also optional, stored in slot 4 with alias -w.
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        result[4] = option;
                        command.AddOption(option);
                    }
                }

                // The array can contain null entries where the filter removed options. Callers
                // must not assume all five slots are set.
                return result;
            }

            /// <summary>
            /// Builds the get command's Parameters from the parse result. Each property is read
            /// from the symbol at the slot where RegisterSymbols stored it.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteGetCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                // The parse result is taken from the binding context of the current invocation, so
                // it reflects the command line that triggered this call.
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteGetCommand.Parameters()
                {
                    // Indices 0 to 2 are the required options and use GetValueForOption. Indices 3
                    // and 4 are the optional ones and use GetValueForOptionNullable. Each call
                    // also passes the target property name.
                    StreamGroupName = GetValueForOption<string>(0, "StreamGroupName", parseResult, symbols),
                    StreamName = GetValueForOption<string>(1, "StreamName", parseResult, symbols),
                    EgressRouteName = GetValueForOption<string>(2, "EgressRouteName", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(3, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(4, "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Options for the list command. Stream group and stream are positional arguments here, not
        /// named options, and a boolean --show-details option is added.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_EgressRoutes_StreamEgressRouteListCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Slots 0 and 1 hold Argument objects, not Option objects, which is why
                // CreateParameters reads those two with GetValueForArgument.
                global::System.CommandLine.Symbol[] result = new global::System.CommandLine.Symbol[5];

                // stream-group-name
                {
                    // Positional arguments skip the option filter: both are always created, stored
                    // and added.
                    global::System.CommandLine.Argument<string> argument;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                    {
                        // The description is passed directly because no OptionInfo is built for
                        // arguments.
                        argument = new global::System.CommandLine.Argument<string>("stream-group-name", parse: argumentParser.ParseArgumentAdapted, isDefault: false, description: "Stream Group name");
                    }
                    else
                    {
                        argument = new global::System.CommandLine.Argument<string>("stream-group-name", "Stream Group name");
                    }

                    // Sets the name shown for the argument in help output.
                    argument.HelpName = "string";
                    // Same arity rule as the required options. A zero minimum becomes one, so
                    // omitting the argument is rejected by the parser.
                    var minArity = argument.Arity.MinimumNumberOfValues;
                    var maxArity = argument.Arity.MaximumNumberOfValues;
                    if (minArity == 0) minArity = 1;
                    argument.Arity = new global::System.CommandLine.ArgumentArity(minArity, maxArity);
                    result[0] = argument;
                    // Positional arguments are matched in the order they are added. The first bare
                    // token fills stream-group-name and the second fills stream-name, so these two
                    // blocks must not be reordered.
                    command.AddArgument(argument);
                }

                // stream-name
                {
                    global::System.CommandLine.Argument<string> argument;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                    {
                        argument = new global::System.CommandLine.Argument<string>("stream-name", parse: argumentParser.ParseArgumentAdapted, isDefault: false, description: "Stream name");
                    }
                    else
                    {
                        argument = new global::System.CommandLine.Argument<string>("stream-name", "Stream name");
                    }

                    argument.HelpName = "string";
                    var minArity = argument.Arity.MinimumNumberOfValues;
                    var maxArity = argument.Arity.MaximumNumberOfValues;
                    if (minArity == 0) minArity = 1;
                    argument.Arity = new global::System.CommandLine.ArgumentArity(minArity, maxArity);
                    result[1] = argument;
                    command.AddArgument(argument);
                }

                // --show-details
                {
                    // The boolean option has a default value instead of being required. How that
                    // default is chosen depends on whether a custom bool parser exists.
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--show-details", "Show Egress Routes details");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool> option;
                        // Holds the default to apply, if any. It stays null when no usable default
                        // was found, and then no default is set.
                        object? defaultValueAstParameter_ShowDetails;
                        bool isRequired;
                        // A registered bool parser must also accept the default. Without one, the
                        // plain library option is built with false as its default.
                        if (argumentParsers is not null && argumentParsers.TryGet<bool>(out var argumentParser))
                        {
                            // The parser is asked whether false can serve as its default. If it
                            // can, the resolved value becomes the default and the option stays
                            // optional.
                            if (argumentParser.TryResolveDefaultValue(false, out var resolvedValue))
                            {
                                defaultValueAstParameter_ShowDetails = resolvedValue;
                                isRequired = false;
                            }
                            else
                            {
                                // If the parser rejects false as a default, a message naming the
                                // ShowDetails property is logged through the service provider. The
                                // option then becomes required with no default, so the user must
                                // supply it.
                                LogIncompatibleDefaultValue<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteListCommand.Parameters>(serviceProvider, "ShowDetails", false);
                                defaultValueAstParameter_ShowDetails = null;
                                isRequired = true;
                            }
                            // The option is built with the custom parser in both sub-cases. Only
                            // the default and the required flag differ between them.
                            option = new global::System.CommandLine.Option<bool>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            // Without a custom parser, the default is false and the option is
                            // optional. As a library bool option, a bare "-d" reads as true.
                            option = new global::System.CommandLine.Option<bool>(optionInfo.Name, optionInfo.Description);
                            defaultValueAstParameter_ShowDetails = false;
                            isRequired = false;
                        }

                        // IsRequired is set only on the path where the custom parser rejected the
                        // default. On the other paths the library's default (not required) is
                        // kept.
                        if (isRequired)
                        {
                            option.IsRequired = true;
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        // A null default is skipped, so SetDefaultValue is never given null. This
                        // covers the required path and a parser that resolved to null.
                        if (defaultValueAstParameter_ShowDetails is not null)
                        {
                            option.SetDefaultValue(defaultValueAstParameter_ShowDetails);
                        }
                        // Stored in slot 2, which CreateParameters reads as ShowDetails.
                        option.AddAlias("-d");
                        result[2] = option;
                        command.AddOption(option);
                    }
                }

                // --instance-label
                {
                    // Same optional instance-label option as in the get command, again in slot 3
                    // with alias -i.
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        result[3] = option;
                        command.AddOption(option);
                    }
                }

                // --workspace
                {
                    // Same optional workspace option, again in slot 4 with alias -w.
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        result[4] = option;
                        command.AddOption(option);
                    }
                }

                // Slots 0 and 1 are always set here. Slots 2 to 4 can be null if the filter
                // removed those options.
                return result;
            }

            /// <summary>
            /// Maps slot 0 and 1 arguments, the slot 2 bool option and the two optional string
            /// options onto the list command's Parameters.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteListCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteListCommand.Parameters()
                {
                    // GetValueForArgument is used for the positional slots, and GetValueForOption
                    // for ShowDetails, which always has a value or is required. The nullable
                    // reader is used for the two optional strings.
                    StreamGroupName = GetValueForArgument<string>(0, "StreamGroupName", parseResult, symbols),
                    StreamName = GetValueForArgument<string>(1, "StreamName", parseResult, symbols),
                    ShowDetails = GetValueForOption<bool>(2, "ShowDetails", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(3, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(4, "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Options for the delete command, built exactly like the get command's options: three
        /// required named options and two optional ones, in the same slots and with the same
        /// aliases.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_EgressRoutes_StreamEgressRoutesDeleteCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Five slots as in the get command. Index 2 again holds --egress-route-name, so a
                // single route is targeted by name.
                global::System.CommandLine.Symbol[] result = new global::System.CommandLine.Symbol[5];

                // --stream-group-name
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--stream-group-name", "Stream Group name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        // Required, and with the arity raised to at least one, so a delete cannot
                        // run without a stream group name or with a bare "-g".
                        option.IsRequired = true;
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        var minArity = option.Arity.MinimumNumberOfValues;
                        var maxArity = option.Arity.MaximumNumberOfValues;
                        if (minArity == 0) minArity = 1;
                        option.Arity = new global::System.CommandLine.ArgumentArity(minArity, maxArity);
                        // Uses the same -g alias as the get command, so scripts can switch between
                        // get and delete by changing only the subcommand.
                        option.AddAlias("-g");
                        result[0] = option;
                        command.AddOption(option);
                    }
                }

                // --stream-name
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--stream-name", "Stream name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        option.IsRequired = true;
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        var minArity = option.Arity.MinimumNumberOfValues;
                        var maxArity = option.Arity.MaximumNumberOfValues;
                        if (minArity == 0) minArity = 1;
                        option.Arity = new global::System.CommandLine.ArgumentArity(minArity, maxArity);
                        option.AddAlias("-s");
                        result[1] = option;
                        command.AddOption(option);
                    }
                }

                // --egress-route-name
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--egress-route-name", "Egress Route name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        option.IsRequired = true;
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        var minArity = option.Arity.MinimumNumberOfValues;
                        var maxArity = option.Arity.MaximumNumberOfValues;
                        if (minArity == 0) minArity = 1;
                        option.Arity = new global::System.CommandLine.ArgumentArity(minArity, maxArity);
                        // Alias -n for the route name, matching the get command.
                        option.AddAlias("-n");
                        result[2] = option;
                        command.AddOption(option);
                    }
                }

                // --instance-label
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        result[3] = option;
                        command.AddOption(option);
                    }
                }

                // --workspace
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, parseArgument: argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(optionInfo.Name, optionInfo.Description);
                        }

                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        result[4] = option;
                        command.AddOption(option);
                    }
                }

                // As in the get command, filtered-out options leave null slots here.
                return result;
            }

            /// <summary>
            /// Reads the delete command's Parameters from the same slot indices that
            /// RegisterSymbols used above.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRoutesDeleteCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRoutesDeleteCommand.Parameters()
                {
                    // The required and optional readers are split exactly as in the get command:
                    // slots 0 to 2 are required and slots 3 and 4 are nullable.
                    StreamGroupName = GetValueForOption<string>(0, "StreamGroupName", parseResult, symbols),
                    StreamName = GetValueForOption<string>(1, "StreamName", parseResult, symbols),
                    EgressRouteName = GetValueForOption<string>(2, "EgressRouteName", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(3, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(4, "Workspace", parseResult, symbols),
                };
            }
        }
    }
}
