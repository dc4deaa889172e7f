/*
 * Builds the System.CommandLine arguments and options for six workspace commands, then reads the
 * parsed values back into each command's Parameters object. Each nested class pairs two methods.
 * RegisterSymbols creates the symbols, adds them to the given command and records them at fixed
 * indices in a Symbol array. CreateParameters takes that same array with an invocation context and
 * fetches each value by index. RegisterSymbols must therefore run first, and its returned array
 * must be handed unchanged to CreateParameters. A non-null ArgumentParsers can supply a custom
 * parse delegate per value type, and a non-null OptionFilter can drop options, which leaves their
 * slots null.
 */
using global::System.CommandLine;

namespace Zenbedex.System.CommandLine.Generated
{
    internal static partial class AssemblyCommandParameters_belbezo
    {
        /// <summary>
        /// Declares the positional workspace argument plus the instance-label and hard-delete
        /// options. The three symbols occupy slots 0, 1 and 2 in that order, and CreateParameters
        /// reads the same slots.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_Workspaces_WorkspaceDeleteCommand_Parameters
        {
            /// <summary>
            /// Each block below builds one symbol in its own braces, so the local names argument,
            /// option and argumentParser can repeat from block to block. A block skipped by the
            /// filter leaves its slot null rather than shifting later symbols down, so the indices
            /// used in CreateParameters stay fixed.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider? serviceProvider)
            {
                // The size matches the number of declared symbols, here 3, one slot per argument
                // or option.
                global::System.CommandLine.Symbol[] symbols = new global::System.CommandLine.Symbol[3];

                {
                    global::System.CommandLine.Argument<string?> argument;
                    // With no ArgumentParsers the null-conditional call yields null, and null ==
                    // true is false, so the library's default string conversion is used. A custom
                    // delegate is used only when TryGet succeeds for string.
                    if (argumentParsers?.TryGet<string>(out var argumentParser) == true)
                    {
                        // isDefault: false tells the library that the delegate parses supplied
                        // tokens, and is not called to produce a value when the argument is
                        // absent.
                        argument = new global::System.CommandLine.Argument<string?>("workspace", argumentParser.ParseArgumentAdapted, isDefault: false, description: "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.");
                    }
                    else
                    {
                        // Without a custom parser, the library converts the token to string
                        // itself.
                        argument = new global::System.CommandLine.Argument<string?>("workspace", description: "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.");
                    }
                    // HelpName only changes how the argument is shown in help output; it does not
                    // affect parsing.
                    argument.HelpName = "string";
                    // Arity 0..1 makes the positional workspace optional: the command accepts no
                    // workspace token or exactly one, and with none the Workspace property can
                    // come back empty.
                    argument.Arity = new global::System.CommandLine.ArgumentArity(0, 1);
                    symbols[0] = argument;
                    // The argument is added to the command and stored in slot 0. Only the slot
                    // index matters to CreateParameters, not the order of these two calls.
                    command.Add(argument);
                }
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    // With no filter the expression is null != false, which is true, so every
                    // option is kept. A filter that returns false drops this option from both the
                    // command and the array. The positional argument above has no such check and
                    // is always registered.
                    if (optionFilter?.Invoke(optionInfo) != false)
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers?.TryGet<string>(out var argumentParser) == true)
                        {
                            // This uses the same custom string parser lookup as the argument, so
                            // one registered string parser applies to both.
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, optionInfo.Description);
                        }
                        option.ArgumentHelpName = "string";
                        // Each occurrence of the option takes one value, so in "-i a b" only "a"
                        // binds to the option and "b" is left for other symbols.
                        option.AllowMultipleArgumentsPerToken = false;
                        // The alias lets "-i" stand for "--instance-label" on the command line.
                        option.AddAlias("-i");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--hard", "Delete the workspace immediately.");
                    if (optionFilter?.Invoke(optionInfo) != false)
                    {
                        global::System.CommandLine.Option<bool?> option;
                        // The lookup key is bool?, the option's own value type, so the parser must
                        // be registered under the nullable type to be picked up.
                        if (argumentParsers?.TryGet<bool?>(out var argumentParser) == true)
                        {
                            option = new global::System.CommandLine.Option<bool?>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            // With the library's built-in conversion the nullable bool stays null
                            // when the option is absent.
                            option = new global::System.CommandLine.Option<bool?>(optionInfo.Name, optionInfo.Description);
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        // Slot 2 is read back by CreateParameters as IsHardDelete.
                        symbols[2] = option;
                        command.Add(option);
                    }
                }
                // The caller keeps this array and later passes it to CreateParameters.
                return symbols;
            }

            /// <summary>
            /// Reads each value from the parse result by the slot index that RegisterSymbols used,
            /// with the property name passed alongside. Reordering the blocks above without
            /// updating these indices would bind values to the wrong properties.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceDeleteCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceDeleteCommand.Parameters
                {
                    // The workspace comes from a positional argument, so the argument helper is
                    // used for it; the two option values use the option helper.
                    Workspace = AssemblyCommandParameters_belbezo.GetValueForArgumentNullable<string?>(0, "Workspace", parseResult, symbols),
                    InstanceLabel = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(1, "InstanceLabel", parseResult, symbols),
                    IsHardDelete = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<bool?>(2, "IsHardDelete", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Holds the same workspace argument and instance-label option as the delete command,
        /// without the hard-delete flag, in slots 0 and 1.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_Workspaces_WorkspaceDisableCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider? serviceProvider)
            {
                // Two slots: the positional workspace at 0 and the instance label at 1.
                global::System.CommandLine.Symbol[] symbols = new global::System.CommandLine.Symbol[2];

                {
                    global::System.CommandLine.Argument<string?> argument;
                    // A null ArgumentParsers or a failed lookup selects the plain constructor in
                    // the else branch.
                    if (argumentParsers?.TryGet<string>(out var argumentParser) == true)
                    {
                        argument = new global::System.CommandLine.Argument<string?>("workspace", argumentParser.ParseArgumentAdapted, isDefault: false, description: "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.");
                    }
                    else
                    {
                        argument = new global::System.CommandLine.Argument<string?>("workspace", description: "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.");
                    }
                    argument.HelpName = "string";
                    // The workspace is optional here too: zero or one token.
                    argument.Arity = new global::System.CommandLine.ArgumentArity(0, 1);
                    symbols[0] = argument;
                    command.Add(argument);
                }
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    // Only the instance-label option is subject to the filter; the workspace
                    // argument is always added.
                    if (optionFilter?.Invoke(optionInfo) != false)
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers?.TryGet<string>(out var argumentParser) == true)
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, optionInfo.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // The option has a short alias, "-i", as in every command in this file
                        // that registers it.
                        option.AddAlias("-i");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }
                return symbols;
            }

            /// <summary>
            /// The indices 0 and 1 here must match the slots filled above.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceDisableCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceDisableCommand.Parameters
                {
                    Workspace = AssemblyCommandParameters_belbezo.GetValueForArgumentNullable<string?>(0, "Workspace", parseResult, symbols),
                    InstanceLabel = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(1, "InstanceLabel", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Holds the same two symbols as the disable command, the workspace argument at slot 0 and
        /// the instance label at slot 1.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_Workspaces_WorkspaceEnableCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider? serviceProvider)
            {
                // The array has one slot per symbol, two in total.
                global::System.CommandLine.Symbol[] symbols = new global::System.CommandLine.Symbol[2];

                {
                    global::System.CommandLine.Argument<string?> argument;
                    if (argumentParsers?.TryGet<string>(out var argumentParser) == true)
                    {
                        argument = new global::System.CommandLine.Argument<string?>("workspace", argumentParser.ParseArgumentAdapted, isDefault: false, description: "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.");
                    }
                    else
                    {
                        argument = new global::System.CommandLine.Argument<string?>("workspace", description: "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.");
                    }
                    argument.HelpName = "string";
                    argument.Arity = new global::System.CommandLine.ArgumentArity(0, 1);
                    // The workspace argument is stored in slot 0, where CreateParameters reads it
                    // as Workspace.
                    symbols[0] = argument;
                    command.Add(argument);
                }
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    // When the filter rejects the instance label, slot 1 stays null and the option
                    // does not appear in the command's help or parsing.
                    if (optionFilter?.Invoke(optionInfo) != false)
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers?.TryGet<string>(out var argumentParser) == true)
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, optionInfo.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }
                return symbols;
            }

            /// <summary>
            /// Builds the enable command's parameters from slots 0 and 1 of the array returned by
            /// RegisterSymbols.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceEnableCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceEnableCommand.Parameters
                {
                    Workspace = AssemblyCommandParameters_belbezo.GetValueForArgumentNullable<string?>(0, "Workspace", parseResult, symbols),
                    InstanceLabel = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(1, "InstanceLabel", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Holds the workspace argument and instance-label option for the get command, in slots 0
        /// and 1.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_Workspaces_WorkspaceGetCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider? serviceProvider)
            {
                // Two slots are allocated, matching the two blocks below.
                global::System.CommandLine.Symbol[] symbols = new global::System.CommandLine.Symbol[2];

                {
                    global::System.CommandLine.Argument<string?> argument;
                    if (argumentParsers?.TryGet<string>(out var argumentParser) == true)
                    {
                        argument = new global::System.CommandLine.Argument<string?>("workspace", argumentParser.ParseArgumentAdapted, isDefault: false, description: "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.");
                    }
                    else
                    {
                        argument = new global::System.CommandLine.Argument<string?>("workspace", description: "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.");
                    }
                    argument.HelpName = "string";
                    // At most one workspace token is accepted; with none, the command relies on
                    // whatever the Parameters consumer does with an empty Workspace.
                    argument.Arity = new global::System.CommandLine.ArgumentArity(0, 1);
                    symbols[0] = argument;
                    command.Add(argument);
                }
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    // The filter decides per option from its name and description held in
                    // OptionInfo.
                    if (optionFilter?.Invoke(optionInfo) != false)
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers?.TryGet<string>(out var argumentParser) == true)
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, optionInfo.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }
                return symbols;
            }

            /// <summary>
            /// The indices must stay in step with RegisterSymbols: 0 for the argument, 1 for the
            /// option.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceGetCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceGetCommand.Parameters
                {
                    Workspace = AssemblyCommandParameters_belbezo.GetValueForArgumentNullable<string?>(0, "Workspace", parseResult, symbols),
                    InstanceLabel = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(1, "InstanceLabel", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Has no workspace argument, only the instance-label option, which therefore takes slot 0
        /// instead of slot 1.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_Workspaces_WorkspaceListCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider? serviceProvider)
            {
                // A single slot, since the list command registers only one symbol.
                global::System.CommandLine.Symbol[] symbols = new global::System.CommandLine.Symbol[1];

                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    // If the filter rejects this option, the command has no symbols at all and the
                    // returned array holds one null.
                    if (optionFilter?.Invoke(optionInfo) != false)
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers?.TryGet<string>(out var argumentParser) == true)
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, optionInfo.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        // Slot 0 here, unlike the other commands where the instance label sits at
                        // slot 1.
                        symbols[0] = option;
                        command.Add(option);
                    }
                }
                return symbols;
            }

            public static global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceListCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceListCommand.Parameters
                {
                    // Reads index 0, matching the single slot filled in RegisterSymbols.
                    InstanceLabel = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(0, "InstanceLabel", parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Registers four options, workspace, container, duration and instance label, in slots 0 to
        /// 3. Container and duration carry defaults that depend on whether a custom parser is
        /// available.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_Workspaces_WorkspaceStorageGenerateSecureUriCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider? serviceProvider)
            {
                // Four slots, one per option. The workspace is an option here, not a positional
                // argument.
                global::System.CommandLine.Symbol[] symbols = new global::System.CommandLine.Symbol[4];

                {
                    // The workspace is taken through "--workspace" or "-w" instead of a positional
                    // token, so it is subject to the filter like the other options.
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name. If the workspace is not specified, the current workspace will be used.");
                    if (optionFilter?.Invoke(optionInfo) != false)
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers?.TryGet<string>(out var argumentParser) == true)
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, optionInfo.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        symbols[0] = option;
                        command.Add(option);
                    }
                }
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--container", "Workspace storage container");
                    if (optionFilter?.Invoke(optionInfo) != false)
                    {
                        global::System.CommandLine.Option<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageContainer> option;
                        // This is typed as object so that one null check further down can decide
                        // whether SetDefaultValue is called, whichever branch ran.
                        object? defaultValue;
                        if (argumentParsers?.TryGet<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageContainer>(out var argumentParser) == true)
                        {
                            global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageContainer resolvedDefaultValue = default;
                            // The enum member itself is handed to the custom parser, which decides
                            // whether it can serve as the default. On success, the value it
                            // returns becomes the option's default.
                            if (argumentParser.TryResolveDefaultValue<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageContainer>(global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageContainer.Messages, out resolvedDefaultValue))
                            {
                                defaultValue = resolvedDefaultValue;
                                // The option is built the same way as in the failure branch; the
                                // two branches differ only in the default value and the required
                                // flag.
                                option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageContainer>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                            }
                            else
                            {
                                // The parser could not turn the default member into a value, so no
                                // default is set and the option is made required instead.
                                AssemblyCommandParameters_belbezo.LogIncompatibleDefaultValue<global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceStorageGenerateSecureUriCommand.Parameters>(serviceProvider, "Container", global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageContainer.Messages);
                                // For object?, default is null, so the later null check skips
                                // SetDefaultValue and the option ends up with no default.
                                defaultValue = default;
                                option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageContainer>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                                option.IsRequired = true;
                            }
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageContainer>(optionInfo.Name, optionInfo.Description);
                            // Without a custom parser the option keeps the declared default member,
                            // because a boxed enum is never null and so passes the check further
                            // down.
                            defaultValue = global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageContainer.Messages;
                        }
                        // FromAmong limits accepted tokens to these three names, so any other
                        // token is rejected with a parse error before CreateParameters runs.
                        option.FromAmong("Messages", "Batches", "DeadLetter");
                        // The help text lists the allowed values, separated by bars, in place of a
                        // type name.
                        option.ArgumentHelpName = "Messages|Batches|DeadLetter";
                        option.AllowMultipleArgumentsPerToken = false;
                        // When the custom parser has resolved Messages, or no custom parser
                        // exists, the boxed member is set here, so omitting "-c" yields that
                        // value.
                        if (defaultValue is not null)
                        {
                            option.SetDefaultValue(defaultValue);
                        }
                        option.AddAlias("-c");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }
                {
                    // The default is given as text, "365d", in the block below, rather than as a
                    // TimeSpan value.
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--duration", "Secure URI duration. Kubernetes-style format: <number><unit>, where <number> represents the numerical value of the duration, and <unit> represents the unit of time. Examples: \'1h\' (1 hour) , \'5m\' (5 minutes), \'10s\' (10 seconds), \'2d3h30m\' (2 days, 3 hours and 30 minutes)");
                    if (optionFilter?.Invoke(optionInfo) != false)
                    {
                        global::System.CommandLine.Option<global::System.TimeSpan?> option;
                        object? defaultValue;
                        // The lookup key is TimeSpan?, so only a parser registered for the
                        // nullable type is used.
                        if (argumentParsers?.TryGet<global::System.TimeSpan?>(out var argumentParser) == true)
                        {
                            global::System.TimeSpan? resolvedDefaultValue = default;
                            // Only a custom parser can turn the text "365d" into a TimeSpan in
                            // this code; the resolved value is written to resolvedDefaultValue.
                            if (argumentParser.TryResolveDefaultValue("365d", out resolvedDefaultValue))
                            {
                                // Boxing a TimeSpan? that holds a value gives a boxed TimeSpan. If
                                // the parser resolved the default to null, boxing gives null, and
                                // the null check below then sets no default, while IsRequired
                                // stays false.
                                defaultValue = resolvedDefaultValue;
                                option = new global::System.CommandLine.Option<global::System.TimeSpan?>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                            }
                            else
                            {
                                // The logging helper receives the service provider, the property
                                // name and the raw default text. The option is then made required,
                                // so the missing default cannot silently bind a null duration.
                                AssemblyCommandParameters_belbezo.LogIncompatibleDefaultValue<global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceStorageGenerateSecureUriCommand.Parameters>(serviceProvider, "Duration", "365d");
                                defaultValue = default;
                                option = new global::System.CommandLine.Option<global::System.TimeSpan?>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                                // Once the option is required, a command line without "--duration"
                                // or "-d" fails parsing.
                                option.IsRequired = true;
                            }
                        }
                        else
                        {
                            // With no custom parser there is nothing to turn "365d" into a value,
                            // so this branch always logs and marks --duration required. Every call
                            // must then supply a duration explicitly.
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(optionInfo.Name, optionInfo.Description);
                            AssemblyCommandParameters_belbezo.LogIncompatibleDefaultValue<global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceStorageGenerateSecureUriCommand.Parameters>(serviceProvider, "Duration", "365d");
                            defaultValue = default;
                            option.IsRequired = true;
                        }
                        // The help text shows TimeSpan as the value type, though the accepted text
                        // format depends on which parser is active.
                        option.ArgumentHelpName = "TimeSpan";
                        option.AllowMultipleArgumentsPerToken = false;
                        // On the required paths defaultValue is null, so no default is attached.
                        // The default is applied only when the custom parser resolved "365d" to a
                        // non-null value.
                        if (defaultValue is not null)
                        {
                            option.SetDefaultValue(defaultValue);
                        }
                        option.AddAlias("-d");
                        // Duration takes slot 2, which CreateParameters reads with the nullable
                        // option helper.
                        symbols[2] = option;
                        command.Add(option);
                    }
                }
                {
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance");
                    if (optionFilter?.Invoke(optionInfo) != false)
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers?.TryGet<string>(out var argumentParser) == true)
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, argumentParser.ParseArgumentAdapted, isDefault: false, description: optionInfo.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(optionInfo.Name, optionInfo.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        // The instance label is the last option here, at slot 3, unlike the other
                        // commands in this file.
                        symbols[3] = option;
                        command.Add(option);
                    }
                }
                return symbols;
            }

            /// <summary>
            /// Container uses the non-nullable option helper because its type is a plain enum,
            /// while workspace, duration and instance label are nullable types. All four indices
            /// match the slots filled in RegisterSymbols.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceStorageGenerateSecureUriCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceStorageGenerateSecureUriCommand.Parameters
                {
                    // Workspace comes from the "--workspace" option at slot 0, so the option
                    // helper is used here, not the argument helper used by the other commands.
                    Workspace = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(0, "Workspace", parseResult, symbols),
                    Container = AssemblyCommandParameters_belbezo.GetValueForOption<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageContainer>(1, "Container", parseResult, symbols),
                    Duration = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<global::System.TimeSpan?>(2, "Duration", parseResult, symbols),
                    InstanceLabel = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(3, "InstanceLabel", parseResult, symbols),
                };
            }
        }
    }
}
