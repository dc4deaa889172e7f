/*
 * Declares the positional arguments and options that System.CommandLine accepts for several CLI
 * commands, and turns parsed values back into each command's Parameters object. Each nested class
 * pairs RegisterSymbols with CreateParameters. RegisterSymbols builds every symbol, adds it to the
 * given Command and stores it at a fixed index of a Symbol array. CreateParameters reads values
 * from the invocation's ParseResult by the same indexes. The array RegisterSymbols returns must be
 * passed to CreateParameters for the same command, since index k names one symbol in both.
 * Optional ArgumentParsers supply type-keyed parsers and default resolution, and an optional
 * OptionFilter can veto options, leaving their slots null.
 */
#nullable enable
using global::System.CommandLine;
using Microsoft.Extensions.Logging;

namespace Zenbedex.System.CommandLine.Generated {

    internal static partial class AssemblyCommandParameters_belbezo {
        /// <summary>
        /// Covers the OTLP egress sink create-or-update command. It has one positional name at
        /// index 0 and six options at indexes 1 to 6, built by RegisterSymbols and read back by
        /// CreateParameters in that same numbering.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_EgressSinks_EgressSinkCreateOrUpdateOtelCommand_Parameters
        {
            /// <summary>
            /// Builds the symbols in a fixed order, adding each one both to command and to the
            /// returned array. A null argumentParsers means every symbol uses the library's
            /// built-in conversion, and a null optionFilter means every option is kept. The
            /// returned array is the only link to CreateParameters, so the caller must hold on to
            /// it until the command is invoked.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Seven slots, one per symbol this command can carry. The length is fixed whatever
                // optionFilter decides; a rejected option just leaves its slot at the array's
                // default of null.
                var symbols = new global::System.CommandLine.Symbol[7];
                {
                    // Display name of the positional argument. Users never type this word; the
                    // parser binds the first positional token to it by position.
                    var name = "name";
                    var description = @"Egress Sink name";
                    // Declared before the branch so that either constructor below can assign it
                    // and the code after the branch works with one variable.
                    global::System.CommandLine.Argument<string> argument;
                    // Custom parsers are looked up by type alone, so a string parser found here is
                    // the same one that every string symbol of this command will use. Without one,
                    // the library's own string handling applies.
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                    {
                        // The false tells the library that this delegate is not a default-value
                        // factory, so it runs only on tokens the user actually gave.
                        // ParseArgumentAdapted is passed as a method group, so its signature must
                        // match ParseArgument<string>.
                        argument = new global::System.CommandLine.Argument<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        // Fallback path: the two-argument constructor leaves conversion of the
                        // token entirely to the library.
                        argument = new global::System.CommandLine.Argument<string>(name, description);
                    }
                    // Placeholder text for this argument in help output; it has no effect on
                    // parsing.
                    argument.HelpName = "string";
                    // Reads the arity the constructor picked, so only the minimum is adjusted
                    // below and the library's maximum is carried over unchanged.
                    var minimumValues = argument.Arity.MinimumNumberOfValues;
                    var maximumValues = argument.Arity.MaximumNumberOfValues;
                    // A minimum of 0 is raised to 1 and any other minimum is kept, so the name
                    // becomes mandatory. An arity of (0, 1) turns into (1, 1), while (1, 1) is
                    // left as it was. Leaving out the name then fails at parse time instead of
                    // reaching CreateParameters.
                    argument.Arity = new global::System.CommandLine.ArgumentArity(minimumValues != 0 ? minimumValues : 1, maximumValues);
                    // Arguments never pass through optionFilter, so slot 0 is always filled and
                    // CreateParameters can rely on reading it.
                    symbols[0] = argument;
                    // Adding makes the parser recognise the argument. For positional arguments,
                    // the order of these Add calls is the order in which tokens are matched.
                    command.Add(argument);
                }

                {
                    // The token the user types. optionFilter receives this exact string inside
                    // OptionInfo, so renaming the option also changes what a filter matches on.
                    var name = "--endpoint";
                    var description = @"Target OTLP endpoint. Can include port. Only 'https:' scheme is supported.";
                    // Describes the option to optionFilter before any Option object exists. The
                    // third value is null for every option here.
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    // No filter keeps everything. A filter returning false skips the whole block:
                    // nothing is built or added, the user cannot pass --endpoint, and slot 1 stays
                    // null.
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        // Typed as Uri, so conversion happens during parsing and the command
                        // receives a Uri object rather than raw text.
                        global::System.CommandLine.Option<global::System.Uri> option;
                        // Looks for a parser keyed on Uri. A parser registered for string does not
                        // apply here, because the lookup uses the option's exact value type.
                        if (argumentParsers is not null && argumentParsers.TryGet<global::System.Uri>(out var argumentParser))
                        {
                            // Same shape as the argument's custom branch with Uri as the value
                            // type; the false again keeps the parser from being used to produce a
                            // default.
                            option = new global::System.CommandLine.Option<global::System.Uri>(name, new global::System.CommandLine.Parsing.ParseArgument<global::System.Uri>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::System.Uri>(name, description);
                        }
                        // Placeholder shown after --endpoint in help.
                        option.ArgumentHelpName = "Uri";
                        // Only the single token after --endpoint is taken as its value. A
                        // following word is read as the next token of the command line, not as
                        // more of the endpoint.
                        option.AllowMultipleArgumentsPerToken = false;
                        // Index 1 is where CreateParameters reads Endpoint from. Moving this
                        // option to another slot requires changing that read to the same number.
                        symbols[1] = option;
                        command.Add(option);
                    }
                }

                {
                    // Like --endpoint, this option has no alias, so only the long form is
                    // accepted.
                    var name = "--basic-auth-username";
                    var description = @"Basic auth username for the target OTLP endpoint.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    // Filtering is decided per option. A filter can drop the username while
                    // keeping the password, and each option keeps or loses its own slot
                    // independently.
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        // Uses the same type-keyed string parser as the positional name, if one
                        // was supplied.
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 2 holds the username option that CreateParameters binds to
                        // BasicAuthUsername.
                        symbols[2] = option;
                        command.Add(option);
                    }
                }

                {
                    // Parsed exactly like the username option; the two differ only in token, help
                    // text and slot.
                    var name = "--basic-auth-password";
                    var description = @"Basic auth password for the target OTLP endpoint.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 3 feeds BasicAuthPassword in CreateParameters.
                        symbols[3] = option;
                        command.Add(option);
                    }
                }

                {
                    // Nullable boolean option. No default is set here, so when the option is
                    // omitted this registration supplies no value of its own.
                    var name = "--is-enabled";
                    var description = @"Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        // bool? rather than bool lets the bound property hold null, which keeps
                        // "not given" distinct from an explicit false.
                        global::System.CommandLine.Option<bool?> option;
                        // The parser lookup key is bool?, not bool. A parser registered only for
                        // bool is not picked up here.
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        // No ArgumentHelpName is set for this boolean option, unlike the string
                        // and Uri options of this command.
                        option.AllowMultipleArgumentsPerToken = false;
                        // Adds -e as a second accepted token for the same option. Within this
                        // command the short aliases are -e, -i and -w, each used once.
                        option.AddAlias("-e");
                        // Slot 4 feeds IsEnabled.
                        symbols[4] = option;
                        command.Add(option);
                    }
                }

                {
                    // This option appears, with the same -i alias, in every command here. Each
                    // command builds its own Option instance, so they share no state.
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Passing -i or --instance-label binds to the same option and the same
                        // slot.
                        option.AddAlias("-i");
                        // Slot 5 feeds InstanceLabel.
                        symbols[5] = option;
                        command.Add(option);
                    }
                }

                {
                    // Workspace selector. It is present in most commands here, always with the
                    // alias -w.
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        // Index 6 is the last one. The array has no room beyond it, so adding a
                        // symbol also means growing the array size set at the top.
                        symbols[6] = option;
                        command.Add(option);
                    }
                }

                // Returned even when some slots are null. CreateParameters indexes into it rather
                // than walking it as a complete list.
                return symbols;
            }

            /// <summary>
            /// Builds the command's Parameters object after parsing. symbols must be the array
            /// RegisterSymbols returned for this same command, because every read below addresses a
            /// slot by its number.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateOtelCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                // Taken once from the binding context and shared by all seven reads.
                var parseResult = context.BindingContext.ParseResult;
                // Object initializer: each property is assigned from one read, evaluated in the
                // order written.
                return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateOtelCommand.Parameters
                {
                    // Each read passes the slot index, the property name as text, the parse result
                    // and the array. Name uses the argument reader because slot 0 holds an
                    // Argument. The options use the nullable reader, since none of them is
                    // required or defaulted.
                    Name = GetValueForArgument<string>(0, "Name", parseResult, symbols),
                    Endpoint = GetValueForOptionNullable<global::System.Uri>(1, "Endpoint", parseResult, symbols),
                    BasicAuthUsername = GetValueForOptionNullable<string>(2, "BasicAuthUsername", parseResult, symbols),
                    BasicAuthPassword = GetValueForOptionNullable<string>(3, "BasicAuthPassword", parseResult, symbols),
                    IsEnabled = GetValueForOptionNullable<bool?>(4, "IsEnabled", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(5, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(6, "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Covers the PostgreSQL egress sink create-or-update command: the positional name at index
        /// 0, then --connection-string, --is-enabled, --instance-label and --workspace at indexes 1
        /// to 4. Indexes are per class. --is-enabled is slot 2 here but slot 4 in the OTLP command,
        /// so slot numbers cannot be copied between classes.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_EgressSinks_EgressSinkCreateOrUpdatePostgreSqlCommand_Parameters
        {
            /// <summary>
            /// Same build pattern as the OTLP command, with five symbols instead of seven.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Five slots. Only slot 0 is certain to be non-null, since the four options can be
                // filtered out.
                var symbols = new global::System.CommandLine.Symbol[5];
                {
                    // Positional name, bound from the first token that is not an option.
                    var name = "name";
                    var description = @"Egress Sink name";
                    global::System.CommandLine.Argument<string> argument;
                    // A string parser found here also serves --connection-string, --instance-label
                    // and --workspace, because lookup is by type.
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                    {
                        argument = new global::System.CommandLine.Argument<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        argument = new global::System.CommandLine.Argument<string>(name, description);
                    }
                    argument.HelpName = "string";
                    var minimumValues = argument.Arity.MinimumNumberOfValues;
                    var maximumValues = argument.Arity.MaximumNumberOfValues;
                    // Same minimum rule as elsewhere: a minimum of 0 becomes 1, anything else
                    // stays, and the library's maximum is untouched.
                    argument.Arity = new global::System.CommandLine.ArgumentArity(minimumValues != 0 ? minimumValues : 1, maximumValues);
                    symbols[0] = argument;
                    // Registered before any option, though only the order among arguments decides
                    // positional matching.
                    command.Add(argument);
                }

                {
                    // Connection string supplied as plain text; it is neither validated nor split
                    // during parsing here.
                    var name = "--connection-string";
                    // The bracketed prefix is part of the help text and is printed exactly as
                    // written.
                    var description = @"[Config] Connection string to PostgreSQL";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    // A filter that rejects this option leaves slot 1 null, and users then cannot
                    // pass a connection string at all.
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Short alias -c. Aliases only need to be unique within one command, so -c
                        // can name a different option in the stream command.
                        option.AddAlias("-c");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }

                {
                    // Same boolean option as in the OTLP command, rebuilt here as a separate
                    // Option instance.
                    var name = "--is-enabled";
                    var description = @"Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        // Lookup keyed on bool?, as in the OTLP command.
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        // -e is this command's short form for --is-enabled.
                        option.AddAlias("-e");
                        // Slot 2 matches the IsEnabled read in CreateParameters.
                        symbols[2] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -i alias, as in every command that carries --instance-label.
                        option.AddAlias("-i");
                        symbols[3] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -w alias for the workspace selector.
                        option.AddAlias("-w");
                        symbols[4] = option;
                        command.Add(option);
                    }
                }

                // Returns the five-slot array for CreateParameters.
                return symbols;
            }

            /// <summary>
            /// Binds the five slots into the PostgreSQL command's Parameters object, using the
            /// array from RegisterSymbols.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdatePostgreSqlCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdatePostgreSqlCommand.Parameters
                {
                    // Slot 0 goes through the argument reader and slots 1 to 4 through the
                    // nullable option reader. None of the four options is required or defaulted.
                    Name = GetValueForArgument<string>(0, "Name", parseResult, symbols),
                    ConnectionString = GetValueForOptionNullable<string>(1, "ConnectionString", parseResult, symbols),
                    IsEnabled = GetValueForOptionNullable<bool?>(2, "IsEnabled", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(3, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(4, "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Covers listing provisioning operations. It has three options and no positional argument,
        /// so every slot depends on optionFilter.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DeviceProvisioning_ProvisioningOperations_ProvisioningOperationListCommand_Parameters
        {
            /// <summary>
            /// Builds a state filter plus the shared instance and workspace options.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Three slots, all of them options. A filter that rejects everything makes this
                // method return an array of three nulls.
                var symbols = new global::System.CommandLine.Symbol[3];
                {
                    // State filter. The token differs from the bound property name State, which
                    // works because binding goes by index, not by name.
                    var name = "--provisioning-operation-state";
                    var description = @"Provisioning Operation state";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        // Nullable enum, so leaving the option out allows no state at all instead
                        // of forcing one of the enum's values.
                        global::System.CommandLine.Option<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations.ProvisioningOperationState?> option;
                        // The parser lookup is keyed on the nullable enum type, not on the plain
                        // enum.
                        if (argumentParsers is not null && argumentParsers.TryGet<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations.ProvisioningOperationState?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations.ProvisioningOperationState?>(name, new global::System.CommandLine.Parsing.ParseArgument<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations.ProvisioningOperationState?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations.ProvisioningOperationState?>(name, description);
                        }
                        // Limits accepted tokens to these four names. Anything else, such as a
                        // misspelt state, is rejected by the parser with an error.
                        option.FromAmong("Pending", "Approved", "Completed", "Closed");
                        // Help placeholder listing the same four names. Keep it in step with the
                        // FromAmong list so that help matches what parsing accepts.
                        option.ArgumentHelpName = "Pending|Approved|Completed|Closed";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -s short alias for the state filter.
                        option.AddAlias("-s");
                        // Slot 0 feeds State.
                        symbols[0] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -i alias for the instance label.
                        option.AddAlias("-i");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -w alias. Slot 2 is the last one in this command.
                        option.AddAlias("-w");
                        symbols[2] = option;
                        command.Add(option);
                    }
                }

                // Returns three slots for CreateParameters.
                return symbols;
            }

            /// <summary>
            /// Reads the three list filters back from the parse result.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations.ProvisioningOperationListCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations.ProvisioningOperationListCommand.Parameters
                {
                    // All three use the nullable reader, as none of them is required or defaulted.
                    State = GetValueForOptionNullable<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations.ProvisioningOperationState?>(0, "State", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(1, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(2, "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Covers provisioning token creation with eight options. One is required outright. Four
        /// carry default values, and how each default is handled depends on whether a custom parser
        /// exists and accepts it.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DeviceProvisioning_ProvisioningTokens_ProvisioningTokenCreateCommand_Parameters
        {
            /// <summary>
            /// Unlike the other commands here, this one uses serviceProvider, which is passed along
            /// whenever a default value cannot be applied.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Eight slots, all of them options.
                var symbols = new global::System.CommandLine.Symbol[8];
                {
                    // Display name for the new token.
                    var name = "--display-name";
                    var description = @"Display name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        // Marks --display-name as required, so parsing fails when it is missing;
                        // CreateParameters reads it with the non-nullable reader.
                        option.IsRequired = true;
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -n short alias.
                        option.AddAlias("-n");
                        symbols[0] = option;
                        command.Add(option);
                    }
                }

                {
                    // Lifetime cap for registration tokens. Its default is the text 30d, resolved
                    // in the branches below.
                    var name = "--max-registration-token-lifetime";
                    var description = @"A constraint for all provisioning operations created with that token to limit the lifetime of created RTs. Kubernetes-style format: <number><unit>, where <number> represents the numerical value of the duration, and <unit> represents the unit of time. Examples: '1h' (1 hour) , '5m' (5 minutes), '10s' (10 seconds), '2d3h30m' (2 days, 3 hours and 30 minutes)";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        // Nullable TimeSpan option. The branches below decide whether it ends up
                        // optional with a default or required.
                        global::System.CommandLine.Option<global::System.TimeSpan?> option;
                        // Both locals are assigned on every path before they are read, which
                        // satisfies the compiler's definite-assignment rule without initial
                        // values.
                        object? defaultValue;
                        bool isRequired;
                        // The default is the text 30d, which only a custom TimeSpan? parser can
                        // turn into a value, so everything hinges on finding one.
                        if (argumentParsers is not null && argumentParsers.TryGet<global::System.TimeSpan?>(out var argumentParser))
                        {
                            // Asks the parser to resolve the raw default. On success the result
                            // becomes the default and the option stays optional.
                            if (argumentParser.TryResolveDefaultValue("30d", out global::System.TimeSpan? resolvedDefaultValue))
                            {
                                // Boxed into object so that the single SetDefaultValue call below
                                // serves every value type.
                                defaultValue = resolvedDefaultValue;
                                isRequired = false;
                            }
                            else
                            {
                                // Resolution failed. LogIncompatibleDefaultValue receives the
                                // Parameters type, the property name and the raw default, and the
                                // option is made required so the user must supply a lifetime.
                                LogIncompatibleDefaultValue<global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenCreateCommand.Parameters>(serviceProvider, "MaxRegistrationTokenLifetime", "30d");
                                defaultValue = null;
                                isRequired = true;
                            }
                            // Built with the custom parser whether or not the default resolved.
                            // Only the required flag and the default differ between the two
                            // outcomes.
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(name, new global::System.CommandLine.Parsing.ParseArgument<global::System.TimeSpan?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            // No TimeSpan? parser exists, so the text default cannot be converted;
                            // this path always logs and makes the option required. The enum and
                            // bool options below differ here because their defaults are already
                            // typed values.
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(name, description);
                            LogIncompatibleDefaultValue<global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenCreateCommand.Parameters>(serviceProvider, "MaxRegistrationTokenLifetime", "30d");
                            defaultValue = null;
                            isRequired = true;
                        }
                        // Only ever switches IsRequired on. When the flag is false nothing is
                        // written and the constructor's setting stays.
                        if (isRequired)
                        {
                            option.IsRequired = true;
                        }
                        option.ArgumentHelpName = "TimeSpan";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Skips both the unresolved case and a resolved null. If the parser
                        // returns true with a null TimeSpan?, the option ends up neither required
                        // nor defaulted.
                        if (defaultValue is not null)
                        {
                            // Applies the resolved default, which is used when the option is
                            // absent from the command line.
                            option.SetDefaultValue(defaultValue);
                        }
                        // -l short alias.
                        option.AddAlias("-l");
                        // Slot 1 feeds MaxRegistrationTokenLifetime.
                        symbols[1] = option;
                        command.Add(option);
                    }
                }

                {
                    // Policy option backed by a non-nullable enum, with Allowed as its default.
                    var name = "--registration-token-lifetime-override-mode";
                    var description = @"Determines the policy for changing RT lifetime during the approval of the provisioning operation. Possible values: allowed (can be overridden), disabled (cannot be overridden), enforce (must be overridden).";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        // Non-nullable enum type. Every path below either sets a default or makes
                        // the option required.
                        global::System.CommandLine.Option<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.RegistrationTokenLifetimeOverrideMode> option;
                        object? defaultValue;
                        bool isRequired;
                        // The parser lookup is keyed on the non-nullable enum type.
                        if (argumentParsers is not null && argumentParsers.TryGet<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.RegistrationTokenLifetimeOverrideMode>(out var argumentParser))
                        {
                            // The default here is the typed value Allowed rather than text. The
                            // parser is still asked to accept it, and may refuse.
                            if (argumentParser.TryResolveDefaultValue(global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.RegistrationTokenLifetimeOverrideMode.Allowed, out global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.RegistrationTokenLifetimeOverrideMode resolvedDefaultValue))
                            {
                                defaultValue = resolvedDefaultValue;
                                isRequired = false;
                            }
                            else
                            {
                                // A refused default is logged with the enum value, and the option
                                // becomes required.
                                LogIncompatibleDefaultValue<global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenCreateCommand.Parameters>(serviceProvider, "RegistrationTokenLifetimeOverrideMode", global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.RegistrationTokenLifetimeOverrideMode.Allowed);
                                defaultValue = null;
                                isRequired = true;
                            }
                            // Custom-parser construction, reached after either outcome of the
                            // resolution.
                            option = new global::System.CommandLine.Option<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.RegistrationTokenLifetimeOverrideMode>(name, new global::System.CommandLine.Parsing.ParseArgument<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.RegistrationTokenLifetimeOverrideMode>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.RegistrationTokenLifetimeOverrideMode>(name, description);
                            // Allowed is already of the option's type, so the built-in path uses
                            // it directly. The option stays optional and nothing is logged.
                            defaultValue = global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.RegistrationTokenLifetimeOverrideMode.Allowed;
                            isRequired = false;
                        }
                        if (isRequired)
                        {
                            option.IsRequired = true;
                        }
                        // Accepts only Disabled, Allowed and Enforce; an unlisted token is a parse
                        // error.
                        option.FromAmong("Disabled", "Allowed", "Enforce");
                        // The same three names in the help placeholder.
                        option.ArgumentHelpName = "Disabled|Allowed|Enforce";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Always true on the built-in path, because Allowed is set there.
                        if (defaultValue is not null)
                        {
                            option.SetDefaultValue(defaultValue);
                        }
                        // -r short alias.
                        option.AddAlias("-r");
                        // Slot 2 feeds RegistrationTokenLifetimeOverrideMode.
                        symbols[2] = option;
                        command.Add(option);
                    }
                }

                {
                    // Device identity policy. It follows the same default logic as the lifetime
                    // override mode, with DeviceAndTechnicianAllow as the default.
                    var name = "--device-id-override-mode";
                    var description = @"Determines the policy for changing the device’s identity (device id). Possible values: device-enforce (device must override during initialization), device-and-technician-allow (both device and technician during approval can override), technician-enforce (technician must override during approval), technician-allow (technician can override during approval), disable (neither device nor technician can override), device-allow (device can override during initialization).";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.DeviceIdOverrideMode> option;
                        object? defaultValue;
                        bool isRequired;
                        if (argumentParsers is not null && argumentParsers.TryGet<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.DeviceIdOverrideMode>(out var argumentParser))
                        {
                            // The typed default DeviceAndTechnicianAllow is offered to the parser
                            // for acceptance.
                            if (argumentParser.TryResolveDefaultValue(global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.DeviceIdOverrideMode.DeviceAndTechnicianAllow, out global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.DeviceIdOverrideMode resolvedDefaultValue))
                            {
                                defaultValue = resolvedDefaultValue;
                                isRequired = false;
                            }
                            else
                            {
                                // A refused default is logged with its enum value, and the option
                                // becomes mandatory.
                                LogIncompatibleDefaultValue<global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenCreateCommand.Parameters>(serviceProvider, "DeviceIdOverrideMode", global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.DeviceIdOverrideMode.DeviceAndTechnicianAllow);
                                defaultValue = null;
                                isRequired = true;
                            }
                            option = new global::System.CommandLine.Option<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.DeviceIdOverrideMode>(name, new global::System.CommandLine.Parsing.ParseArgument<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.DeviceIdOverrideMode>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.DeviceIdOverrideMode>(name, description);
                            // The built-in path takes the typed default directly and leaves the
                            // option optional.
                            defaultValue = global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.DeviceIdOverrideMode.DeviceAndTechnicianAllow;
                            isRequired = false;
                        }
                        if (isRequired)
                        {
                            option.IsRequired = true;
                        }
                        // Six accepted names; a token outside them fails parsing.
                        option.FromAmong("DeviceEnforce", "DeviceAndTechnicianAllow", "TechnicianEnforce", "TechnicianAllow", "Disable", "DeviceAllow");
                        // The placeholder repeats the six names in the same order as FromAmong.
                        option.ArgumentHelpName = "DeviceEnforce|DeviceAndTechnicianAllow|TechnicianEnforce|TechnicianAllow|Disable|DeviceAllow";
                        option.AllowMultipleArgumentsPerToken = false;
                        if (defaultValue is not null)
                        {
                            option.SetDefaultValue(defaultValue);
                        }
                        // -m short alias.
                        option.AddAlias("-m");
                        // Slot 3 feeds DeviceIdOverrideMode.
                        symbols[3] = option;
                        command.Add(option);
                    }
                }

                {
                    // Optional device id, taken as plain text.
                    var name = "--device-id";
                    var description = @"Device ID";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -d short alias.
                        option.AddAlias("-d");
                        // Slot 4 feeds DeviceId.
                        symbols[4] = option;
                        command.Add(option);
                    }
                }

                {
                    // Boolean switch with a default of false.
                    var name = "--allow-infinite-registration-token-lifetime";
                    var description = @"Determines whether a registration token with an infinite lifetime is allowed to be created.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        // Plain bool, not bool?, so the bound value is true or false once the
                        // default applies.
                        global::System.CommandLine.Option<bool> option;
                        object? defaultValue;
                        bool isRequired;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool>(out var argumentParser))
                        {
                            // Offers false to the parser. A parser that accepts it yields the
                            // default; otherwise the option becomes required.
                            if (argumentParser.TryResolveDefaultValue(false, out bool resolvedDefaultValue))
                            {
                                defaultValue = resolvedDefaultValue;
                                isRequired = false;
                            }
                            else
                            {
                                // An unaccepted default of false is logged, and the option becomes
                                // required.
                                LogIncompatibleDefaultValue<global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenCreateCommand.Parameters>(serviceProvider, "AllowInfiniteRegistrationTokenLifetime", false);
                                defaultValue = null;
                                isRequired = true;
                            }
                            option = new global::System.CommandLine.Option<bool>(name, new global::System.CommandLine.Parsing.ParseArgument<bool>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool>(name, description);
                            // Boxed false is a non-null object, so the default check below still
                            // applies it. Only a null reference skips SetDefaultValue, never the
                            // value false.
                            defaultValue = false;
                            isRequired = false;
                        }
                        if (isRequired)
                        {
                            option.IsRequired = true;
                        }
                        // One value per occurrence of the switch.
                        option.AllowMultipleArgumentsPerToken = false;
                        if (defaultValue is not null)
                        {
                            option.SetDefaultValue(defaultValue);
                        }
                        // -a short alias.
                        option.AddAlias("-a");
                        // Slot 5 feeds AllowInfiniteRegistrationTokenLifetime.
                        symbols[5] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -i alias.
                        option.AddAlias("-i");
                        // Slot 6 feeds InstanceLabel.
                        symbols[6] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        // Slot 7, the last of eight, feeds Workspace.
                        symbols[7] = option;
                        command.Add(option);
                    }
                }

                // Returns the eight slots.
                return symbols;
            }

            /// <summary>
            /// Binds the eight slots into the token-creation Parameters.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenCreateCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenCreateCommand.Parameters
                {
                    // DisplayName, the two enum policies and the bool switch use the non-nullable
                    // reader, as each is required or carries a default.
                    // MaxRegistrationTokenLifetime uses the nullable reader because its type is
                    // TimeSpan?, even though it may have been made required.
                    DisplayName = GetValueForOption<string>(0, "DisplayName", parseResult, symbols),
                    MaxRegistrationTokenLifetime = GetValueForOptionNullable<global::System.TimeSpan?>(1, "MaxRegistrationTokenLifetime", parseResult, symbols),
                    RegistrationTokenLifetimeOverrideMode = GetValueForOption<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.RegistrationTokenLifetimeOverrideMode>(2, "RegistrationTokenLifetimeOverrideMode", parseResult, symbols),
                    DeviceIdOverrideMode = GetValueForOption<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.DeviceIdOverrideMode>(3, "DeviceIdOverrideMode", parseResult, symbols),
                    DeviceId = GetValueForOptionNullable<string>(4, "DeviceId", parseResult, symbols),
                    AllowInfiniteRegistrationTokenLifetime = GetValueForOption<bool>(5, "AllowInfiniteRegistrationTokenLifetime", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(6, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(7, "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Covers creating role assignments. --subject-id and --role are required. Four optional
        /// targets follow (asset, stream group, stream, egress sink), then instance label and
        /// workspace.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_Rbac_RbacCreateRoleAssignmentsCommand_Parameters
        {
            /// <summary>
            /// Eight options and no positional arguments. Only the last two carry short aliases.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Eight slots.
                var symbols = new global::System.CommandLine.Symbol[8];
                {
                    // Subject to receive the role; it has no alias.
                    var name = "--subject-id";
                    var description = @"ID of the subject to assign the role to.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        // Required, so a missing --subject-id stops parsing with an error before
                        // CreateParameters runs.
                        option.IsRequired = true;
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[0] = option;
                        command.Add(option);
                    }
                }

                {
                    // Role name, also required.
                    var name = "--role";
                    var description = @"Role to assign.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        // Required like --subject-id.
                        option.IsRequired = true;
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[1] = option;
                        command.Add(option);
                    }
                }

                {
                    // First of four optional targets. This registration sets no rule among them;
                    // each lands in its own slot and property.
                    var name = "--asset-id";
                    var description = @"Asset to assign the role for.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 2 feeds AssetId.
                        symbols[2] = option;
                        command.Add(option);
                    }
                }

                {
                    // Stream group given by name or id as a single string. Nothing in this
                    // registration tells the two apart.
                    var name = "--stream-group";
                    var description = @"Stream group name or id to assign the role for.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 3 feeds StreamGroup.
                        symbols[3] = option;
                        command.Add(option);
                    }
                }

                {
                    // Stream target, given as a name or id in plain text.
                    var name = "--stream";
                    var description = @"Stream name or id to assign the role for.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 4 feeds Stream.
                        symbols[4] = option;
                        command.Add(option);
                    }
                }

                {
                    // Egress sink target.
                    var name = "--egress-sink";
                    var description = @"Egress sink name or id to assign the role for.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 5 feeds EgressSink.
                        symbols[5] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -i alias.
                        option.AddAlias("-i");
                        symbols[6] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -w alias. Slot 7 follows.
                        option.AddAlias("-w");
                        symbols[7] = option;
                        command.Add(option);
                    }
                }

                // Returns the eight slots.
                return symbols;
            }

            /// <summary>
            /// Binds the role-assignment options into the create command's Parameters.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacCreateRoleAssignmentsCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacCreateRoleAssignmentsCommand.Parameters
                {
                    // SubjectId and Role use the non-nullable reader because their options are
                    // required. The remaining six use the nullable reader.
                    SubjectId = GetValueForOption<string>(0, "SubjectId", parseResult, symbols),
                    Role = GetValueForOption<string>(1, "Role", parseResult, symbols),
                    AssetId = GetValueForOptionNullable<string>(2, "AssetId", parseResult, symbols),
                    StreamGroup = GetValueForOptionNullable<string>(3, "StreamGroup", parseResult, symbols),
                    Stream = GetValueForOptionNullable<string>(4, "Stream", parseResult, symbols),
                    EgressSink = GetValueForOptionNullable<string>(5, "EgressSink", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(6, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(7, "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Covers deleting role assignments with the same options, order and slot numbers as the
        /// create command. The two classes are independent, so a change to one layout does not
        /// carry over to the other.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_Rbac_RbacDeleteRoleAssignmentsCommand_Parameters
        {
            /// <summary>
            /// Same eight-option build as the create command.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Eight slots.
                var symbols = new global::System.CommandLine.Symbol[8];
                {
                    // Subject whose assignment is removed. The help text is word for word the same
                    // as in the create command.
                    var name = "--subject-id";
                    var description = @"ID of the subject to assign the role to.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        // Required; parsing fails without it.
                        option.IsRequired = true;
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[0] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--role";
                    var description = @"Role to assign.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        // --role is required here too.
                        option.IsRequired = true;
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[1] = option;
                        // Slot 1 feeds Role.
                        command.Add(option);
                    }
                }

                {
                    var name = "--asset-id";
                    var description = @"Asset to assign the role for.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[2] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--stream-group";
                    var description = @"Stream group name or id to assign the role for.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 3 holds the stream group target.
                        symbols[3] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--stream";
                    var description = @"Stream name or id to assign the role for.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 4 holds the stream target.
                        symbols[4] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--egress-sink";
                    var description = @"Egress sink name or id to assign the role for.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 5 holds the egress sink target.
                        symbols[5] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -i alias.
                        option.AddAlias("-i");
                        symbols[6] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -w alias.
                        option.AddAlias("-w");
                        symbols[7] = option;
                        command.Add(option);
                    }
                }

                // Returns the eight slots.
                return symbols;
            }

            /// <summary>
            /// Binds the deletion options by the same indexes as the create command.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacDeleteRoleAssignmentsCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacDeleteRoleAssignmentsCommand.Parameters
                {
                    // The required SubjectId and Role use the non-nullable reader; the rest use
                    // the nullable one.
                    SubjectId = GetValueForOption<string>(0, "SubjectId", parseResult, symbols),
                    Role = GetValueForOption<string>(1, "Role", parseResult, symbols),
                    AssetId = GetValueForOptionNullable<string>(2, "AssetId", parseResult, symbols),
                    StreamGroup = GetValueForOptionNullable<string>(3, "StreamGroup", parseResult, symbols),
                    Stream = GetValueForOptionNullable<string>(4, "Stream", parseResult, symbols),
                    EgressSink = GetValueForOptionNullable<string>(5, "EgressSink", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(6, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(7, "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Covers assigning principals by e-mail or object id: two array options, then instance
        /// label and workspace.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_Rbac_RbacEntraIdAssignCommand_Parameters
        {
            /// <summary>
            /// Four options. The Guid array option gets its own per-token parser when no custom one
            /// is registered.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Four slots.
                var symbols = new global::System.CommandLine.Symbol[4];
                {
                    // Array option: repeated occurrences collect into one string array.
                    var name = "--email";
                    var description = @"One or more user e-mail addresses to assign.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string[]> option;
                        // The lookup is keyed on string[], separately from any string parser.
                        if (argumentParsers is not null && argumentParsers.TryGet<string[]>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string[]>(name, new global::System.CommandLine.Parsing.ParseArgument<string[]>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string[]>(name, description);
                        }
                        // The help placeholder names the element type, not the array.
                        option.ArgumentHelpName = "string";
                        // Each address must follow its own --email token, as in --email <first>
                        // --email <second>. A second word after a single --email is not read as
                        // another address.
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 0 feeds Emails.
                        symbols[0] = option;
                        command.Add(option);
                    }
                }

                {
                    // Principal object ids, parsed as GUIDs.
                    var name = "--object-id";
                    var description = @"One or more principal object IDs to assign.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::System.Guid[]> option;
                        // A registered Guid[] parser takes precedence over the inline parser
                        // below.
                        if (argumentParsers is not null && argumentParsers.TryGet<global::System.Guid[]>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::System.Guid[]>(name, new global::System.CommandLine.Parsing.ParseArgument<global::System.Guid[]>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            // Each value is parsed here, so a value that is not a GUID is a parse
                            // error (the built-in conversion of an array reports it only when read).
                            option = new global::System.CommandLine.Option<global::System.Guid[]>(name, result =>
                            {
                                // One array element per token: three tokens give length 3, and an
                                // empty token list gives an empty array.
                                var values = new global::System.Guid[result.Tokens.Count];
                                // Walks the tokens in command-line order, so element i matches
                                // token i.
                                for (var i = 0; i < values.Length; i++)
                                {
                                    // TryParse writes straight into values[i] through out and
                                    // accepts the standard GUID text forms.
                                    if (!global::System.Guid.TryParse(result.Tokens[i].Value, out values[i]))
                                    {
                                        // Setting ErrorMessage is what marks the parse as failed.
                                        // The message names the bad token and the option's primary
                                        // name, which is captured from the enclosing block.
                                        result.ErrorMessage = $"Cannot parse argument '{result.Tokens[i].Value}' for option '{name}' as expected type 'System.Guid'.";
                                        // Stops at the first bad token. With tokens good, bad,
                                        // good, values[0] is filled, the loop ends at i = 1, and
                                        // the third token is never examined. The ! silences the
                                        // nullable warning for returning null.
                                        return default!;
                                    }
                                }
                                // Reached only when every token parsed.
                                return values;
                            }, false, description);
                        }
                        // The placeholder names the element type, Guid.
                        option.ArgumentHelpName = "Guid";
                        // Each object id needs its own --object-id token.
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 1 feeds ObjectIds.
                        symbols[1] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -i alias.
                        option.AddAlias("-i");
                        symbols[2] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -w alias. Slot 3 follows.
                        option.AddAlias("-w");
                        symbols[3] = option;
                        command.Add(option);
                    }
                }

                // Returns four slots.
                return symbols;
            }

            /// <summary>
            /// Binds the assignment options.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacEntraIdAssignCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacEntraIdAssignCommand.Parameters
                {
                    // Both arrays come through the nullable reader. Neither option is required, so
                    // as far as parsing goes a call may carry e-mails, object ids, both or
                    // neither.
                    Emails = GetValueForOptionNullable<string[]>(0, "Emails", parseResult, symbols),
                    ObjectIds = GetValueForOptionNullable<global::System.Guid[]>(1, "ObjectIds", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(2, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(3, "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Covers listing role assignments. It has filter options for subject, subject type, role
        /// and the three targets, a --group-by array capped at three values, then instance label
        /// and workspace.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_Rbac_RbacListRoleAssignmentsCommand_Parameters
        {
            /// <summary>
            /// Nine options and no positional arguments.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Nine slots.
                var symbols = new global::System.CommandLine.Symbol[9];
                {
                    // Free-text subject filter, bound to Subject as parsed.
                    var name = "--subject";
                    var description = @"Filter by subject (id, email or display name). Display name is tested as a substring.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[0] = option;
                        command.Add(option);
                    }
                }

                {
                    // Subject-type filter, backed by a nullable enum declared inside the list
                    // command's type.
                    var name = "--subject-type";
                    var description = @"Filter by subject type.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.SubjectType?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.SubjectType?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.SubjectType?>(name, new global::System.CommandLine.Parsing.ParseArgument<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.SubjectType?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.SubjectType?>(name, description);
                        }
                        // Only User and Service are accepted.
                        option.FromAmong("User", "Service");
                        // Placeholder listing the same two names.
                        option.ArgumentHelpName = "User|Service";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[1] = option;
                        command.Add(option);
                    }
                }

                {
                    // Role filter in plain text. It is not required here, unlike --role in the
                    // create and delete commands.
                    var name = "--role";
                    var description = @"Filter by role name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[2] = option;
                        command.Add(option);
                    }
                }

                {
                    // Stream group filter, by name or id.
                    var name = "--stream-group";
                    var description = @"Filter by stream group id or name.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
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
                    // Stream filter, by name or id.
                    var name = "--stream";
                    var description = @"Filter by stream id or name.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[4] = option;
                        command.Add(option);
                    }
                }

                {
                    // Egress sink filter, by name or id.
                    var name = "--egress-sink";
                    var description = @"Filter by egress sink id or name.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[5] = option;
                        command.Add(option);
                    }
                }

                {
                    // Grouping keys, given as up to three enum names.
                    var name = "--group-by";
                    var description = @"Group role assignments by specified property or multiple properties hierarchically (up to 3). By default, role assigments are grouped by asset.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        // Array of enum values, one per --group-by occurrence.
                        global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.GroupBy[]> option;
                        // The lookup is keyed on the GroupBy array type.
                        if (argumentParsers is not null && argumentParsers.TryGet<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.GroupBy[]>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.GroupBy[]>(name, new global::System.CommandLine.Parsing.ParseArgument<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.GroupBy[]>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.GroupBy[]>(name, description);
                        }
                        // Each value must be one of the four names; any other token is rejected.
                        option.FromAmong("Subject", "SubjectType", "Asset", "Role");
                        option.ArgumentHelpName = "Subject|SubjectType|Asset|Role";
                        // Keeps the library's minimum and caps the maximum at 3. --group-by Asset
                        // --group-by Role --group-by Subject is accepted, while a fourth
                        // --group-by SubjectType exceeds the arity and fails parsing.
                        option.Arity = new global::System.CommandLine.ArgumentArity(option.Arity.MinimumNumberOfValues, 3);
                        // Each value needs its own --group-by token. --group-by Asset Role does
                        // not supply two values.
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 6 feeds GroupBy.
                        symbols[6] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -i alias.
                        option.AddAlias("-i");
                        symbols[7] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        // Slot 8, the last one, feeds Workspace.
                        symbols[8] = option;
                        command.Add(option);
                    }
                }

                // Returns nine slots.
                return symbols;
            }

            /// <summary>
            /// Binds the list filters.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.Parameters
                {
                    // All nine use the nullable reader, since none of the list options is required
                    // or defaulted.
                    Subject = GetValueForOptionNullable<string>(0, "Subject", parseResult, symbols),
                    SubjectType = GetValueForOptionNullable<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.SubjectType?>(1, "SubjectType", parseResult, symbols),
                    Role = GetValueForOptionNullable<string>(2, "Role", parseResult, symbols),
                    StreamGroup = GetValueForOptionNullable<string>(3, "StreamGroup", parseResult, symbols),
                    Stream = GetValueForOptionNullable<string>(4, "Stream", parseResult, symbols),
                    EgressSink = GetValueForOptionNullable<string>(5, "EgressSink", parseResult, symbols),
                    GroupBy = GetValueForOptionNullable<global::Evvano.IotPlatform.Cli.App.Commands.Rbac.RbacListRoleAssignmentsCommand.GroupBy[]>(6, "GroupBy", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(7, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(8, "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Covers workspace creation: a required positional name and --instance-label. There is no
        /// --workspace option here.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_Workspaces_WorkspaceCreateCommand_Parameters
        {
            /// <summary>
            /// Two symbols: the argument at 0 and the option at 1.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Two slots.
                var symbols = new global::System.CommandLine.Symbol[2];
                {
                    // Positional workspace name.
                    var name = "name";
                    var description = @"Workspace name";
                    global::System.CommandLine.Argument<string> argument;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                    {
                        argument = new global::System.CommandLine.Argument<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        argument = new global::System.CommandLine.Argument<string>(name, description);
                    }
                    argument.HelpName = "string";
                    var minimumValues = argument.Arity.MinimumNumberOfValues;
                    var maximumValues = argument.Arity.MaximumNumberOfValues;
                    // Same minimum rule: a zero minimum is raised to 1, which makes the name
                    // mandatory.
                    argument.Arity = new global::System.CommandLine.ArgumentArity(minimumValues != 0 ? minimumValues : 1, maximumValues);
                    // Slot 0 is filled whatever optionFilter does.
                    symbols[0] = argument;
                    command.Add(argument);
                }

                {
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -i alias.
                        option.AddAlias("-i");
                        // Slot 1 is the only slot here that a filter can leave null.
                        symbols[1] = option;
                        command.Add(option);
                    }
                }

                // Returns the two slots.
                return symbols;
            }

            /// <summary>
            /// Binds the workspace name and the instance label.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceCreateCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceCreateCommand.Parameters
                {
                    // Name is read through the argument reader at 0, and InstanceLabel through the
                    // nullable option reader at 1.
                    Name = GetValueForArgument<string>(0, "Name", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(1, "InstanceLabel", parseResult, symbols),
                };
            }
        }

        public static partial class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_StreamCreateOrUpdateCommand_Parameters
        {
            /// <summary>
            /// Builds the stream create-or-update command's symbols: two positional arguments,
            /// stream-group-name then stream-name, followed by 35 options at slots 2 to 36. Many
            /// options come as a pair of a setting and a --without- switch. Each half is registered
            /// on its own, with no link between them, and fills its own slot.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // 37 slots. Only the two argument slots are certain to be non-null.
                var symbols = new global::System.CommandLine.Symbol[37];
                {
                    // First positional argument.
                    var name = "stream-group-name";
                    var description = @"Stream Group name";
                    global::System.CommandLine.Argument<string> argument;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                    {
                        argument = new global::System.CommandLine.Argument<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        argument = new global::System.CommandLine.Argument<string>(name, description);
                    }
                    argument.HelpName = "string";
                    var minimumValues = argument.Arity.MinimumNumberOfValues;
                    var maximumValues = argument.Arity.MaximumNumberOfValues;
                    // Made mandatory by the same minimum rule as the other positional names.
                    argument.Arity = new global::System.CommandLine.ArgumentArity(minimumValues != 0 ? minimumValues : 1, maximumValues);
                    symbols[0] = argument;
                    // Added before stream-name, so it claims the first positional token.
                    command.Add(argument);
                }

                {
                    // Second positional argument. For the tokens sensors logs, stream-group-name
                    // gets sensors and stream-name gets logs.
                    var name = "stream-name";
                    var description = @"Stream name. It must be unique within the stream group. Examples: logs, images-experimental, default-stream.";
                    global::System.CommandLine.Argument<string> argument;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                    {
                        argument = new global::System.CommandLine.Argument<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        argument = new global::System.CommandLine.Argument<string>(name, description);
                    }
                    argument.HelpName = "string";
                    var minimumValues = argument.Arity.MinimumNumberOfValues;
                    var maximumValues = argument.Arity.MaximumNumberOfValues;
                    // Made mandatory like the group name.
                    argument.Arity = new global::System.CommandLine.ArgumentArity(minimumValues != 0 ? minimumValues : 1, maximumValues);
                    symbols[1] = argument;
                    // Added second, so it takes the second positional token. Swapping the two Add
                    // calls would swap which name users must type first.
                    command.Add(argument);
                }

                {
                    // Site-id requirement switch, typed as a nullable boolean.
                    var name = "--enable-site-id";
                    var description = @"Make Site ID Required (Location with one or more devices or data gateways. Site is an optional concept that users do not need to be aware of.)";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        // Here -e means --enable-site-id. The egress sink commands use -e for
                        // --is-enabled, which works because aliases are per command.
                        option.AddAlias("-e");
                        symbols[2] = option;
                        command.Add(option);
                    }
                }

                {
                    // Concatenation mode, typed as a nullable enum.
                    var name = "--concatenation-mode";
                    var description = @"Stream concatenation mode. Should we automatically concatenate your messages in a batch?";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamConcatenationMode?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamConcatenationMode?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamConcatenationMode?>(name, new global::System.CommandLine.Parsing.ParseArgument<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamConcatenationMode?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamConcatenationMode?>(name, description);
                        }
                        // Accepts only None, WithNewLines or WithoutNewLines.
                        option.FromAmong("None", "WithNewLines", "WithoutNewLines");
                        option.ArgumentHelpName = "None|WithNewLines|WithoutNewLines";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -c alias, so -c is taken in this command and --connection-string gets no
                        // short form.
                        option.AddAlias("-c");
                        symbols[3] = option;
                        command.Add(option);
                    }
                }

                {
                    // Nullable TimeSpan. No SetDefaultValue call is made, so the 10m mentioned in
                    // the help text is not set by this registration.
                    var name = "--concatenation-max-staleness";
                    var description = @"Stream concatenation max staleness. Specifies the maximum delay allowed for an ingested message to be concatenated into a batch. Default value is 10m.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::System.TimeSpan?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<global::System.TimeSpan?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(name, new global::System.CommandLine.Parsing.ParseArgument<global::System.TimeSpan?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(name, description);
                        }
                        // TimeSpan placeholder in help.
                        option.ArgumentHelpName = "TimeSpan";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[4] = option;
                        command.Add(option);
                    }
                }

                {
                    // Batch id autofill pattern, given as text.
                    var name = "--with-batch-id-autofill-pattern";
                    // Verbatim, non-interpolated string, so the braces in the example pattern are
                    // printed literally.
                    var description = @"Batch Id Auto Fill Pattern. Each message and batch need unique identification. You can set up so-called AutoFill patterns that will fill the IDs for you. In that case, you won’t need to send them with each message. It's a special string. Example: '{dateTime:yyyy-MM-dd}'.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -b alias.
                        option.AddAlias("-b");
                        symbols[5] = option;
                        command.Add(option);
                    }
                }

                {
                    // Counterpart switch that turns the batch id pattern off. It fills slot 6,
                    // separate from the pattern's slot 5.
                    var name = "--without-batch-id-autofill-pattern";
                    var description = @"Do not use Batch Id Auto Fill Pattern.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        // The alias is itself a long-form token, --without-b, mirroring -b.
                        option.AddAlias("--without-b");
                        symbols[6] = option;
                        command.Add(option);
                    }
                }

                {
                    // Message id autofill pattern, given as text; the braces in its help examples
                    // are literal too.
                    var name = "--with-msg-id-autofill-pattern";
                    var description = @"Message Id Auto Fill Pattern. Each message and batch need unique identification. You can set up so-called AutoFill patterns that will fill the IDs for you. In that case, you won’t need to send them with each message. It's a special string. Examples: '{dateTime:yyyy-MM-dd}_{sequenceId}', 'my-custom-id_{uuid}'.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -m alias.
                        option.AddAlias("-m");
                        symbols[7] = option;
                        command.Add(option);
                    }
                }

                {
                    // Switch to drop the message id pattern, at slot 8.
                    var name = "--without-msg-id-autofill-pattern";
                    var description = @"Do not use Message Id Auto Fill Pattern.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        // --without-m mirrors -m.
                        option.AddAlias("--without-m");
                        symbols[8] = option;
                        command.Add(option);
                    }
                }

                {
                    // Batch completion timeout, typed as a nullable TimeSpan.
                    var name = "--with-batch-completion-timeout";
                    var description = @"Batch Completion Timeout. The Batch is automatically completed if no messages are received for the specified length of time. Kubernetes-style format: <number><unit>, where <number> represents the numerical value of the duration, and <unit> represents the unit of time. Examples: '1h' (1 hour) , '5m' (5 minutes), '10s' (10 seconds), '2d3h30m' (2 days, 3 hours and 30 minutes)";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::System.TimeSpan?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<global::System.TimeSpan?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(name, new global::System.CommandLine.Parsing.ParseArgument<global::System.TimeSpan?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(name, description);
                        }
                        option.ArgumentHelpName = "TimeSpan";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -t alias.
                        option.AddAlias("-t");
                        symbols[9] = option;
                        command.Add(option);
                    }
                }

                {
                    // Switch to drop the batch completion timeout, at slot 10.
                    var name = "--without-batch-completion-timeout";
                    var description = @"Do not use Batch Completion Timeout.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        // --without-t mirrors -t.
                        option.AddAlias("--without-t");
                        symbols[10] = option;
                        command.Add(option);
                    }
                }

                {
                    // Validation mode, typed as a nullable enum.
                    var name = "--with-validation";
                    var description = @"Validate messages before persisting them. 'Discard' - discard messages that do not pass validation. 'DryRun' - process message as usual but add metadata to the message indicating whether it passed validation.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationMode?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationMode?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationMode?>(name, new global::System.CommandLine.Parsing.ParseArgument<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationMode?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationMode?>(name, description);
                        }
                        // Accepts only DryRun or Discard.
                        option.FromAmong("DryRun", "Discard");
                        option.ArgumentHelpName = "DryRun|Discard";
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 11. None of the validation options has an alias.
                        symbols[11] = option;
                        command.Add(option);
                    }
                }

                {
                    // Switch to turn validation off, at slot 12.
                    var name = "--without-validation";
                    var description = @"Do not use message payload validation.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[12] = option;
                        command.Add(option);
                    }
                }

                {
                    // Inline JSON schema, taken as a single string token.
                    var name = "--validation-json-schema";
                    var description = @"Validation JSON schema.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[13] = option;
                        command.Add(option);
                    }
                }

                {
                    // Schema file path, the file-based alternative to the inline schema.
                    var name = "--validation-json-schema-path";
                    var description = @"File path to validation JSON schema in a JSON document file.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        // FileInfo value: the path is turned into a FileInfo while parsing.
                        // Nothing here checks that the file exists or reads it.
                        global::System.CommandLine.Option<global::System.IO.FileInfo> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<global::System.IO.FileInfo>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::System.IO.FileInfo>(name, new global::System.CommandLine.Parsing.ParseArgument<global::System.IO.FileInfo>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::System.IO.FileInfo>(name, description);
                        }
                        // FileInfo placeholder in help.
                        option.ArgumentHelpName = "FileInfo";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[14] = option;
                        command.Add(option);
                    }
                }

                {
                    // Switch for inherited storage, at slot 15.
                    var name = "--inherited-storage";
                    var description = @"Use storage inherited from the stream group. Default for a new stream.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[15] = option;
                        command.Add(option);
                    }
                }

                {
                    // Storage connection string with no short alias, since -c belongs to
                    // --concatenation-mode in this command.
                    var name = "--connection-string";
                    var description = @"Connection string for the storage account to use instead of the one inherited from the stream group.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[16] = option;
                        command.Add(option);
                    }
                }

                {
                    // Blob service URI typed as string rather than Uri, so any text is accepted at
                    // parse time.
                    var name = "--blob-service-uri";
                    var description = @"The Blob Storage service URI for the storage to use instead of the one inherited from the stream group. The platform will authenticate with Microsoft Entra ID using the platform service principal. This requires the platform service principal to have both the 'Storage Blob Data Contributor' and 'Storage Blob Data Reader' roles assigned.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[17] = option;
                        command.Add(option);
                    }
                }

                {
                    // Storage skipping switch, at slot 18.
                    var name = "--storage-skipping";
                    var description = @"Enable storage skipping. The platform will not store any messages in stream storage, but will still deliver them to the configured egress sinks.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[18] = option;
                        command.Add(option);
                    }
                }

                {
                    // Partition count, typed as a nullable int.
                    var name = "--partition-count";
                    var description = @"Number of ingress partitions for this stream. Must be greater than 0. Omit to leave unchanged.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        // int? so that omitting the option leaves the count unset. A token that
                        // does not convert to an int is a parse error.
                        global::System.CommandLine.Option<int?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<int?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<int?>(name, new global::System.CommandLine.Parsing.ParseArgument<int?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<int?>(name, description);
                        }
                        // The placeholder reads integer.
                        option.ArgumentHelpName = "integer";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[19] = option;
                        command.Add(option);
                    }
                }

                {
                    // Switch to return without waiting for readiness, at slot 20.
                    var name = "--skip-await-for-ready-to-accept-messages";
                    var description = @"Return without waiting for stream partitions to be ready to accept messages.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[20] = option;
                        command.Add(option);
                    }
                }

                {
                    // Gateway enable flag, the first of the gateway options in slots 21 to 34.
                    var name = "--gateway-enabled";
                    var description = @"Enable or disable this stream on the data gateway. Accepts true or false. Omit to leave unchanged.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[21] = option;
                        command.Add(option);
                    }
                }

                {
                    // Gateway IoT Hub access path, typed as a nullable enum.
                    var name = "--gateway-iot-hub-access-path";
                    var description = @"IoT Hub access path used by the data gateway.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.IotHubAccessPath?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.IotHubAccessPath?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.IotHubAccessPath?>(name, new global::System.CommandLine.Parsing.ParseArgument<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.IotHubAccessPath?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.IotHubAccessPath?>(name, description);
                        }
                        // Accepts only Auto, File or Telemetry.
                        option.FromAmong("Auto", "File", "Telemetry");
                        option.ArgumentHelpName = "Auto|File|Telemetry";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[22] = option;
                        command.Add(option);
                    }
                }

                {
                    // Gateway priority, typed as a nullable int.
                    var name = "--gateway-priority";
                    var description = @"Data gateway stream priority, from 0 to 10.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<int?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<int?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<int?>(name, new global::System.CommandLine.Parsing.ParseArgument<int?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<int?>(name, description);
                        }
                        option.ArgumentHelpName = "integer";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[23] = option;
                        command.Add(option);
                    }
                }

                {
                    // Gateway message compression, typed as a nullable enum.
                    var name = "--gateway-message-compression";
                    var description = @"Message compression used by the data gateway.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.MessageCompression?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.MessageCompression?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.MessageCompression?>(name, new global::System.CommandLine.Parsing.ParseArgument<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.MessageCompression?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.MessageCompression?>(name, description);
                        }
                        // Accepts only None or BrotliFastest.
                        option.FromAmong("None", "BrotliFastest");
                        option.ArgumentHelpName = "None|BrotliFastest";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[24] = option;
                        command.Add(option);
                    }
                }

                {
                    // Durable buffering flag, at slot 25.
                    var name = "--gateway-durable";
                    var description = @"Enable or disable durable buffering on the data gateway. Accepts true or false.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[25] = option;
                        command.Add(option);
                    }
                }

                {
                    // Gateway buffer size limit in MiB, typed as a nullable int.
                    var name = "--gateway-buffer-max-size-mib";
                    var description = @"Enable the data gateway buffer size limit and set its size in MiB. Cannot be combined with a dedicated device stream buffer.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<int?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<int?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<int?>(name, new global::System.CommandLine.Parsing.ParseArgument<int?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<int?>(name, description);
                        }
                        option.ArgumentHelpName = "integer";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[26] = option;
                        command.Add(option);
                    }
                }

                {
                    // Switch to drop the buffer limit. It pairs with the MiB option above, and
                    // each has its own slot.
                    var name = "--without-gateway-buffer-max-size";
                    var description = @"Disable the data gateway buffer size limit.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[27] = option;
                        command.Add(option);
                    }
                }

                {
                    // Message time-to-live, typed as a nullable TimeSpan.
                    var name = "--gateway-message-ttl";
                    var description = @"Enable data gateway message time-to-live and set its duration, e.g. 1h or 2d3h.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::System.TimeSpan?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<global::System.TimeSpan?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(name, new global::System.CommandLine.Parsing.ParseArgument<global::System.TimeSpan?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(name, description);
                        }
                        option.ArgumentHelpName = "TimeSpan";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[28] = option;
                        command.Add(option);
                    }
                }

                {
                    // Switch to drop the TTL, at slot 29.
                    var name = "--without-gateway-message-ttl";
                    var description = @"Disable data gateway message time-to-live.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[29] = option;
                        command.Add(option);
                    }
                }

                {
                    // Dedicated buffer size in MiB, typed as a nullable int.
                    var name = "--gateway-dedicated-buffer-max-size-mib";
                    var description = @"Enable a dedicated device stream buffer and set its maximum size in MiB. Cannot be combined with a gateway buffer size limit.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<int?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<int?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<int?>(name, new global::System.CommandLine.Parsing.ParseArgument<int?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<int?>(name, description);
                        }
                        option.ArgumentHelpName = "integer";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[30] = option;
                        command.Add(option);
                    }
                }

                {
                    // Switch to drop the dedicated buffer, at slot 31.
                    var name = "--without-gateway-dedicated-buffer";
                    var description = @"Disable the dedicated device stream buffer.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[31] = option;
                        command.Add(option);
                    }
                }

                {
                    // Packaging interval, typed as a nullable TimeSpan.
                    var name = "--gateway-message-packaging-max-interval";
                    var description = @"Enable gateway message packaging and set its maximum batch interval, e.g. 5m. Requires the maximum batch size. Supported with Auto or File access paths.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::System.TimeSpan?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<global::System.TimeSpan?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(name, new global::System.CommandLine.Parsing.ParseArgument<global::System.TimeSpan?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(name, description);
                        }
                        option.ArgumentHelpName = "TimeSpan";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[32] = option;
                        command.Add(option);
                    }
                }

                {
                    // Packaging size in MiB, typed as a nullable int.
                    var name = "--gateway-message-packaging-max-size-mib";
                    var description = @"Maximum packaged batch size in MiB. Requires the maximum batch interval.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<int?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<int?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<int?>(name, new global::System.CommandLine.Parsing.ParseArgument<int?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<int?>(name, description);
                        }
                        option.ArgumentHelpName = "integer";
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[33] = option;
                        command.Add(option);
                    }
                }

                {
                    // Switch to drop packaging, at slot 34.
                    var name = "--without-gateway-message-packaging";
                    var description = @"Disable data gateway message packaging.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool?> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, new global::System.CommandLine.Parsing.ParseArgument<bool?>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool?>(name, description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        symbols[34] = option;
                        command.Add(option);
                    }
                }

                {
                    // Instance label, at slot 35.
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -i alias.
                        option.AddAlias("-i");
                        symbols[35] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -w alias.
                        option.AddAlias("-w");
                        // Slot 36, the last of 37.
                        symbols[36] = option;
                        command.Add(option);
                    }
                }

                // Returns the 37 slots. Their indexes are the contract for any code that binds
                // these values.
                return symbols;
            }
        }
    }
}
