/*
 * Registers the command-line symbols for three egress sink commands and turns a finished parse
 * back into each command's parameter object. Each nested class pairs two methods. RegisterSymbols
 * builds the options, and in one case a positional argument, adds each to the given command, and
 * stores it at a fixed slot of the returned array. CreateParameters reads the values back by those
 * same slot numbers. So the array from RegisterSymbols must be kept and passed to CreateParameters
 * for the same command, and the slot numbers in both methods must stay in step. An option turned
 * down by the filter is never added or stored, so its slot stays null.
 */
#nullable enable

namespace Zenbedex.System.CommandLine.Generated
{
    internal static partial class AssemblyCommandParameters_belbezo
    {
        /// <summary>
        /// Symbols for listing egress sinks: three optional options, kind, instance label and
        /// workspace, held in slots 0, 1 and 2.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_EgressSinks_EgressSinkListCommand_Parameters
        {
            /// <summary>
            /// Builds the options in slot order and adds each one to command as soon as it is
            /// complete. A null optionFilter admits every option. Otherwise each option is first
            /// described to the filter as an OptionInfo of its long name and description, and a
            /// false answer skips that option entirely. A null argumentParsers, or one with no
            /// parser for the option's value type, falls back to the library's own conversion of
            /// that type.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers argumentParsers, Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // The length equals the number of options built below; a slot whose option the
                // filter rejects is returned as null.
                var result = new global::System.CommandLine.Symbol[3];
                {
                    var optionInfo = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--kind", "Kind");
                    // The filter is asked before the option object exists, so a rejected option is
                    // never created or attached to command.
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.Models.EgressSinkKindRead?> symbol;
                        // A registered parser for the nullable kind type replaces the library's
                        // conversion. With isDefault false it runs only on tokens the user
                        // actually typed, and is not asked to supply a value when --kind is left
                        // out.
                        if (argumentParsers is not null && argumentParsers.TryGet(out Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.Models.EgressSinkKindRead?> argumentParser))
                        {
                            // Set to false for --kind, so in this branch and in the fallback
                            // branch the option can be left out.
                            var isRequired = false;
							symbol = new global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.Models.EgressSinkKindRead?>("--kind", argumentParser.ParseArgumentAdapted, isDefault: false, "Kind");
						
                            if (isRequired)
                            {
                                symbol.IsRequired = true;
                            }
                        }
                        else
                        {
                            // Fallback when no custom parser is available: the library converts
                            // the token to the nullable kind type itself.
                            symbol = new global::System.CommandLine.Option<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.Models.EgressSinkKindRead?>("--kind", "Kind");
                        }

                        // Only these six kind names are accepted, and any other value fails
                        // parsing. The help name on the next lines lists the same set, so a kind
                        // added here must also be added there.
                        global::System.CommandLine.OptionExtensions.FromAmong(symbol, "AzureEventHub", "AzureServiceBus", "Sql", "Otel", "Delta", "PlatformStream");
						
						symbol.ArgumentHelpName = "AzureEventHub|AzureServiceBus|Sql|Otel|Delta|PlatformStream";
						// Each --kind token takes a single value, so a value list such as Sql
						// Delta after one --kind is not read as two kinds.
						symbol.AllowMultipleArgumentsPerToken = false;
                        // Short alias: -k Sql and --kind Sql parse to the same value.
                        symbol.AddAlias("-k");
                        // Slot 0 is where CreateParameters reads Kind from; moving this option
                        // means changing argumentIndex 0 there as well.
                        result[0] = symbol;
                        command.Add(symbol);
                    }
                }
                {
                    // Optional free-text label option, stored in slot 1, with no restriction on
                    // its value.
                    var optionInfo = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> symbol;
                        if (argumentParsers is not null && argumentParsers.TryGet(out Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> argumentParser))
                        {
                            var isRequired = false;
							symbol = new global::System.CommandLine.Option<string>("--instance-label", argumentParser.ParseArgumentAdapted, isDefault: false, "Label for IoT Platform instance");
						
                            if (isRequired)
                            {
                                symbol.IsRequired = true;
                            }
                        }
                        else
                        {
                            symbol = new global::System.CommandLine.Option<string>("--instance-label", "Label for IoT Platform instance");
                        }

						
						// Shown in help as the placeholder, as in --instance-label <string>.
						symbol.ArgumentHelpName = "string";
						symbol.AllowMultipleArgumentsPerToken = false;
                        // The same -i alias is used by the other two commands in this document;
                        // each command has its own symbols, so there is no clash.
                        symbol.AddAlias("-i");
                        result[1] = symbol;
                        command.Add(symbol);
                    }
                }
                {
                    // Optional workspace option, stored in slot 2. The description allows either
                    // an ID or a name, and both are taken as a plain string.
                    var optionInfo = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> symbol;
                        if (argumentParsers is not null && argumentParsers.TryGet(out Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> argumentParser))
                        {
                            var isRequired = false;
							symbol = new global::System.CommandLine.Option<string>("--workspace", argumentParser.ParseArgumentAdapted, isDefault: false, "Workspace ID / Name");
						
                            if (isRequired)
                            {
                                symbol.IsRequired = true;
                            }
                        }
                        else
                        {
                            symbol = new global::System.CommandLine.Option<string>("--workspace", "Workspace ID / Name");
                        }

						
						symbol.ArgumentHelpName = "string";
						symbol.AllowMultipleArgumentsPerToken = false;
                        // Short alias -w, which the other two commands in this document also use
                        // for --workspace.
                        symbol.AddAlias("-w");
                        result[2] = symbol;
                        command.Add(symbol);
                    }
                }


                // Returned even when some slots are null, so that slot positions stay fixed for
                // CreateParameters.
                return result;
            }

            /// <summary>
            /// Fills the list command's parameters from the parse result held in the invocation's
            /// binding context. Each property names the slot that RegisterSymbols used for its
            /// symbol; name is the property being set. All three go through the nullable getter,
            /// matching options that are all optional.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkListCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;

                return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkListCommand.Parameters
                {
                    Kind = GetValueForOptionNullable<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.Models.EgressSinkKindRead?>(argumentIndex: 0, name: "Kind", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(argumentIndex: 1, name: "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(argumentIndex: 2, name: "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Symbols for listing an egress sink's routes: a required --name in slot 0, plus optional
        /// instance label and workspace in slots 1 and 2.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_EgressSinks_EgressSinkListRoutesCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers argumentParsers, Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter optionFilter, global::System.IServiceProvider serviceProvider)
            {
                var result = new global::System.CommandLine.Symbol[3];
                {
                    // Unlike the other options in this document, --name has to be given for this
                    // command.
                    var optionInfo = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--name", "Egress Sink name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> symbol;
                        if (argumentParsers is not null && argumentParsers.TryGet(out Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> argumentParser))
                        {
                            // Set to true, and the fallback branch below also marks the option
                            // required. So whether or not a custom string parser exists, a command
                            // line without --name fails parsing.
                            var isRequired = true;
													symbol = new global::System.CommandLine.Option<string>("--name", argumentParser.ParseArgumentAdapted, isDefault: false, "Egress Sink name");
													if (isRequired)
													{
														symbol.IsRequired = true;
													}
												}
												else
												{
													symbol = new global::System.CommandLine.Option<string>("--name", "Egress Sink name");
													// Keeps the fallback branch in step with the
													// custom-parser branch above, so --name stays
													// required either way.
													symbol.IsRequired = true;
												}
											symbol.ArgumentHelpName = "string";
						symbol.AllowMultipleArgumentsPerToken = false;
						// Raises a minimum value count of 0 to 1 and keeps the maximum, so a bare
						// --name with no value fails instead of matching empty. For example an
						// arity of 0..1 becomes 1..1, while 1..1 is left unchanged.
						symbol.Arity = new global::System.CommandLine.ArgumentArity(symbol.Arity.MinimumNumberOfValues is 0 ? 1 : symbol.Arity.MinimumNumberOfValues, symbol.Arity.MaximumNumberOfValues);
	                    // Short alias -n for --name.
	                    symbol.AddAlias("-n");
                        result[0] = symbol;
                        command.Add(symbol);
                    }
                }
                {
                    var optionInfo = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> symbol;
                        if (argumentParsers is not null && argumentParsers.TryGet(out Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> argumentParser))
                        {
                            var isRequired = false;
							symbol = new global::System.CommandLine.Option<string>("--instance-label", argumentParser.ParseArgumentAdapted, isDefault: false, "Label for IoT Platform instance");
						
                            if (isRequired)
                            {
                                symbol.IsRequired = true;
                            }
                        }
                        else
                        {
                            symbol = new global::System.CommandLine.Option<string>("--instance-label", "Label for IoT Platform instance");
                        }

						
						symbol.ArgumentHelpName = "string";
						symbol.AllowMultipleArgumentsPerToken = false;
                        symbol.AddAlias("-i");
                        // Slot 1, read back as InstanceLabel by argumentIndex 1 in
                        // CreateParameters.
                        result[1] = symbol;
                        command.Add(symbol);
                    }
                }
                {
                    var optionInfo = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> symbol;
                        if (argumentParsers is not null && argumentParsers.TryGet(out Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> argumentParser))
                        {
                            var isRequired = false;
							symbol = new global::System.CommandLine.Option<string>("--workspace", argumentParser.ParseArgumentAdapted, isDefault: false, "Workspace ID / Name");
						
                            if (isRequired)
                            {
                                symbol.IsRequired = true;
                            }
                        }
                        else
                        {
                            symbol = new global::System.CommandLine.Option<string>("--workspace", "Workspace ID / Name");
                        }

						
						symbol.ArgumentHelpName = "string";
						symbol.AllowMultipleArgumentsPerToken = false;
                        symbol.AddAlias("-w");
                        // Slot 2, read back as Workspace by argumentIndex 2 in CreateParameters.
                        result[2] = symbol;
                        command.Add(symbol);
                    }
                }


                return result;
            }

            /// <summary>
            /// Fills the route-listing parameters from the parse result, looking up each symbol by
            /// the slot RegisterSymbols gave it.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkListRoutesCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;

                return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkListRoutesCommand.Parameters
                {
                    // Read with the non-nullable getter, in line with --name being marked required
                    // when it was registered.
                    Name = GetValueForOption<string>(argumentIndex: 0, name: "Name", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(argumentIndex: 1, name: "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(argumentIndex: 2, name: "Workspace", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Symbols shared by egress sink commands that take the sink name as a positional argument.
        /// Slot 0 holds the name argument, slot 1 --is-enabled, slot 2 the instance label and slot
        /// 3 the workspace.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_EgressSinks_EgressSinkParametersBase
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers argumentParsers, Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Four slots: one positional argument followed by three options.
                var result = new global::System.CommandLine.Symbol[4];
                {
                    // The positional name is not passed through optionFilter, so it is added in
                    // every case and filtering never leaves slot 0 null.
                    global::System.CommandLine.Argument<string> symbol;
                    if (argumentParsers is not null && argumentParsers.TryGet(out Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> argumentParser))
                    {
                        
						// A custom string parser, when registered, converts the name token;
						// isDefault false keeps it from producing a value when no name is typed.
						symbol = new global::System.CommandLine.Argument<string>("name", argumentParser.ParseArgumentAdapted, isDefault: false, "Egress Sink name");
					
                        
					}
					else
					{
						symbol = new global::System.CommandLine.Argument<string>("name", "Egress Sink name");
						
					}
					// Help shows the name as <string>.
					symbol.HelpName = "string";
						// Uses the same arity rule as --name: a minimum of 0 becomes 1, so a
						// command line with no positional name fails to parse.
						symbol.Arity = new global::System.CommandLine.ArgumentArity(symbol.Arity.MinimumNumberOfValues is 0 ? 1 : symbol.Arity.MinimumNumberOfValues, symbol.Arity.MaximumNumberOfValues);
						result[0] = symbol;
                    command.Add(symbol);
                }
                {
                    // The description tells users to type an explicit value, as in --is-enabled
                    // false, to turn sending off.
                    var optionInfo = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--is-enabled", "Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        // The nullable bool type leaves room for a third state besides true and
                        // false: --is-enabled was never given.
                        global::System.CommandLine.Option<bool?> symbol;
                        if (argumentParsers is not null && argumentParsers.TryGet(out Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<bool?> argumentParser))
                        {
                            var isRequired = false;
							symbol = new global::System.CommandLine.Option<bool?>("--is-enabled", argumentParser.ParseArgumentAdapted, isDefault: false, "Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.");
						
                            if (isRequired)
                            {
                                symbol.IsRequired = true;
                            }
                        }
                        else
                        {
                            symbol = new global::System.CommandLine.Option<bool?>("--is-enabled", "Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.");
                        }

						// No argument help name is set here, unlike the string options, so help
						// uses the library's default for this option.
						symbol.AllowMultipleArgumentsPerToken = false;
                        // Short alias -e for --is-enabled.
                        symbol.AddAlias("-e");
                        result[1] = symbol;
                        command.Add(symbol);
                    }
                }
                {
                    var optionInfo = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> symbol;
                        if (argumentParsers is not null && argumentParsers.TryGet(out Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> argumentParser))
                        {
                            var isRequired = false;
							symbol = new global::System.CommandLine.Option<string>("--instance-label", argumentParser.ParseArgumentAdapted, isDefault: false, "Label for IoT Platform instance");
						
                            if (isRequired)
                            {
                                symbol.IsRequired = true;
                            }
                        }
                        else
                        {
                            symbol = new global::System.CommandLine.Option<string>("--instance-label", "Label for IoT Platform instance");
                        }

						
						symbol.ArgumentHelpName = "string";
						symbol.AllowMultipleArgumentsPerToken = false;
                        symbol.AddAlias("-i");
                        // Slot 2 in this class, one higher than in the two list commands, because
                        // the positional name takes slot 0.
                        result[2] = symbol;
                        command.Add(symbol);
                    }
                }
                {
                    var optionInfo = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name");
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> symbol;
                        if (argumentParsers is not null && argumentParsers.TryGet(out Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> argumentParser))
                        {
                            var isRequired = false;
							symbol = new global::System.CommandLine.Option<string>("--workspace", argumentParser.ParseArgumentAdapted, isDefault: false, "Workspace ID / Name");
						
                            if (isRequired)
                            {
                                symbol.IsRequired = true;
                            }
                        }
                        else
                        {
                            symbol = new global::System.CommandLine.Option<string>("--workspace", "Workspace ID / Name");
                        }

						
						symbol.ArgumentHelpName = "string";
						symbol.AllowMultipleArgumentsPerToken = false;
                        symbol.AddAlias("-w");
                        // Slot 3, matching argumentIndex 3 for Workspace in CreateParameters.
                        result[3] = symbol;
                        command.Add(symbol);
                    }
                }


                return result;
            }

            /// <summary>
            /// Builds the shared base parameters from the parse result, reading each symbol back by
            /// the slot RegisterSymbols stored it in.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkParametersBase CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;

                return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkParametersBase
                {
                    // Uses the argument getter rather than an option getter, since slot 0 here
                    // holds a positional Argument and not an Option.
                    Name = GetValueForArgument<string>(argumentIndex: 0, name: "Name", parseResult, symbols),
                    IsEnabled = GetValueForOptionNullable<bool?>(argumentIndex: 1, name: "IsEnabled", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(argumentIndex: 2, name: "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(argumentIndex: 3, name: "Workspace", parseResult, symbols),
                };
            }
        }
    }
}
