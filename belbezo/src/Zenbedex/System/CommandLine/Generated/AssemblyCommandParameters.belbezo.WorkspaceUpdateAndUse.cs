/*
 * Sets up the command-line symbols for the workspace update and workspace use commands, then reads
 * the parsed values back into each command's Parameters object. RegisterSymbols puts each argument
 * or option at a fixed index of a Symbol array and adds it to the command. CreateParameters later
 * reads values by those same indexes from the parse result, so the two methods of each class must
 * agree on order. An option turned away by the option filter is never created, and its slot in the
 * array stays null.
 */
namespace Zenbedex.System.CommandLine.Generated;

internal static partial class AssemblyCommandParameters_belbezo
{
    public static class Evvano_IotPlatform_Cli_App_Commands_Workspaces_WorkspaceUpdateCommand_Parameters
    {
        /// <summary>
        /// Fills index 0 with the positional name argument, index 1 with --workspace and index 2
        /// with --instance-label. The array is handed back for CreateParameters to use.
        /// </summary>
        public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
        {
            global::System.CommandLine.Symbol[] symbols = new global::System.CommandLine.Symbol[3];
            {
                var arg0Name = """name""";
                var arg0Description = """New workspace name""";
                global::System.CommandLine.Argument<string> arg0;
                // A custom string parser is used when one is registered; otherwise
                // System.CommandLine's built-in conversion applies.
                if (argumentParsers is not null && argumentParsers.TryGet(out global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> arg0Parser))
                {
                    // With isDefault false, the parser only converts tokens that are given. It is
                    // not run to make a default value when the argument is missing.
                    arg0 = new global::System.CommandLine.Argument<string>(arg0Name, /* <sourcegen-suppress-linebreak> */ new global::System.CommandLine.Parsing.ParseArgument<string>(arg0Parser.ParseArgumentAdapted), isDefault: false, /* <sourcegen-suppress-linebreak> */ arg0Description);
                }
                else
                {
                    arg0 = new global::System.CommandLine.Argument<string>(arg0Name, arg0Description);
                }
                arg0.HelpName = """string""";
                // Keeps the maximum count and raises the minimum to at least 1, so the argument is
                // required. An arity of (0,1) becomes (1,1), while (1,1) stays as it is.
                arg0.Arity = new global::System.CommandLine.ArgumentArity(arg0.Arity.MinimumNumberOfValues != 0 ? arg0.Arity.MinimumNumberOfValues : 1, arg0.Arity.MaximumNumberOfValues);
                symbols[0] = arg0;
                command.Add(arg0);
            }
            {
                var opt1Option = """--workspace""";
                var opt1Description = """Workspace ID / Name. If the workspace is not specified, the current workspace will be used.""";
                var opt1OptionInfoAliases = (string[]?)null;
                var opt1OptionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(opt1Option, opt1Description, opt1OptionInfoAliases);
                // With no filter, every option is added. If the filter rejects the option, nothing
                // is added to the command and symbols[1] stays null.
                if (optionFilter is null || optionFilter.Invoke(opt1OptionInfo))
                {
                    global::System.CommandLine.Option<string> opt1;
                    bool opt1IsRequired;
                    if (argumentParsers is not null && argumentParsers.TryGet(out global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> opt1Parser))
                    {
                        // Both branches set this flag to false, so --workspace stays optional and
                        // the IsRequired step below does not fire. When it is left out, the
                        // command uses the current workspace, as its description says.
                        opt1IsRequired = /* <sourcegen-suppress-linebreak> */ false;
                        opt1 = new global::System.CommandLine.Option<string>(opt1Option, /* <sourcegen-suppress-linebreak> */ new global::System.CommandLine.Parsing.ParseArgument<string>(opt1Parser.ParseArgumentAdapted), isDefault: opt1IsRequired, /* <sourcegen-suppress-linebreak> */ opt1Description);
                    }
                    else
                    {
                        opt1 = new global::System.CommandLine.Option<string>(opt1Option, opt1Description);
                        opt1IsRequired = false;
                    }
                    if (opt1IsRequired)
                    {
                        opt1.IsRequired = true;
                    }
                    opt1.ArgumentHelpName = """string""";
                    // Each occurrence of the option takes a single value from its own token.
                    opt1.AllowMultipleArgumentsPerToken = false;
                    // Lets the user write -w in place of --workspace.
                    opt1.AddAlias("-w");
                    symbols[1] = opt1;
                    command.Add(opt1);
                }
            }
            {
                var opt2Option = """--instance-label""";
                var opt2Description = """Label for IoT Platform instance""";
                var opt2OptionInfoAliases = (string[]?)null;
                var opt2OptionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(opt2Option, opt2Description, opt2OptionInfoAliases);
                if (optionFilter is null || optionFilter.Invoke(opt2OptionInfo))
                {
                    global::System.CommandLine.Option<string> opt2;
                    bool opt2IsRequired;
                    if (argumentParsers is not null && argumentParsers.TryGet(out global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> opt2Parser))
                    {
                        opt2IsRequired = /* <sourcegen-suppress-linebreak> */ false;
                        opt2 = new global::System.CommandLine.Option<string>(opt2Option, /* <sourcegen-suppress-linebreak> */ new global::System.CommandLine.Parsing.ParseArgument<string>(opt2Parser.ParseArgumentAdapted), isDefault: opt2IsRequired, /* <sourcegen-suppress-linebreak> */ opt2Description);
                    }
                    else
                    {
                        opt2 = new global::System.CommandLine.Option<string>(opt2Option, opt2Description);
                        opt2IsRequired = false;
                    }
                    if (opt2IsRequired)
                    {
                        opt2.IsRequired = true;
                    }
                    opt2.ArgumentHelpName = """string""";
                    opt2.AllowMultipleArgumentsPerToken = false;
                    // Lets the user write -i in place of --instance-label. The same alias is used
                    // on the workspace use command.
                    opt2.AddAlias("-i");
                    symbols[2] = opt2;
                    command.Add(opt2);
                }
            }
            return symbols;
        }

        /// <summary>
        /// Builds the update command's Parameters from the parse result. Index 0 is read as the
        /// argument, and indexes 1 and 2 go through the nullable option getter, with each
        /// property's name passed along. The indexes must match the order in RegisterSymbols above.
        /// </summary>
        public static global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceUpdateCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
        {
            var parseResult = context.BindingContext.ParseResult;
            return new global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceUpdateCommand.Parameters
            {
                Name = /* <sourcegen-suppress-linebreak> */ AssemblyCommandParameters_belbezo.GetValueForArgument<string>(0, /* <sourcegen-missing-symbol> */ "Name", parseResult, symbols),
                Workspace = /* <sourcegen-suppress-linebreak> */ AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string>(1, /* <sourcegen-missing-symbol> */ "Workspace", parseResult, symbols),
                InstanceLabel = /* <sourcegen-suppress-linebreak> */ AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string>(2, /* <sourcegen-missing-symbol> */ "InstanceLabel", parseResult, symbols),
            };
        }
    }

    /// <summary>
    /// The use command takes the workspace as a positional argument and has no --workspace option.
    /// Its array therefore holds only two slots.
    /// </summary>
    public static class Evvano_IotPlatform_Cli_App_Commands_Workspaces_WorkspaceUseCommand_Parameters
    {
        public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
        {
            global::System.CommandLine.Symbol[] symbols = new global::System.CommandLine.Symbol[2];
            {
                var arg0Name = """workspace""";
                var arg0Description = """Workspace ID / Name""";
                global::System.CommandLine.Argument<string> arg0;
                if (argumentParsers is not null && argumentParsers.TryGet(out global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> arg0Parser))
                {
                    arg0 = new global::System.CommandLine.Argument<string>(arg0Name, /* <sourcegen-suppress-linebreak> */ new global::System.CommandLine.Parsing.ParseArgument<string>(arg0Parser.ParseArgumentAdapted), isDefault: false, /* <sourcegen-suppress-linebreak> */ arg0Description);
                }
                else
                {
                    arg0 = new global::System.CommandLine.Argument<string>(arg0Name, arg0Description);
                }
                arg0.HelpName = """string""";
                // As in the update command, the minimum is forced to at least 1, so the workspace
                // argument must be given.
                arg0.Arity = new global::System.CommandLine.ArgumentArity(arg0.Arity.MinimumNumberOfValues != 0 ? arg0.Arity.MinimumNumberOfValues : 1, arg0.Arity.MaximumNumberOfValues);
                symbols[0] = arg0;
                command.Add(arg0);
            }
            {
                var opt2Option = """--instance-label""";
                var opt2Description = """Label for IoT Platform instance""";
                var opt2OptionInfoAliases = (string[]?)null;
                var opt2OptionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(opt2Option, opt2Description, opt2OptionInfoAliases);
                // If the filter drops --instance-label, symbols[1] stays null for
                // CreateParameters.
                if (optionFilter is null || optionFilter.Invoke(opt2OptionInfo))
                {
                    global::System.CommandLine.Option<string> opt2;
                    bool opt2IsRequired;
                    if (argumentParsers is not null && argumentParsers.TryGet(out global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string> opt2Parser))
                    {
                        opt2IsRequired = /* <sourcegen-suppress-linebreak> */ false;
                        opt2 = new global::System.CommandLine.Option<string>(opt2Option, /* <sourcegen-suppress-linebreak> */ new global::System.CommandLine.Parsing.ParseArgument<string>(opt2Parser.ParseArgumentAdapted), isDefault: opt2IsRequired, /* <sourcegen-suppress-linebreak> */ opt2Description);
                    }
                    else
                    {
                        opt2 = new global::System.CommandLine.Option<string>(opt2Option, opt2Description);
                        opt2IsRequired = false;
                    }
                    if (opt2IsRequired)
                    {
                        opt2.IsRequired = true;
                    }
                    opt2.ArgumentHelpName = """string""";
                    opt2.AllowMultipleArgumentsPerToken = false;
                    opt2.AddAlias("-i");
                    // The variable is named opt2, but the option sits at index 1, because this
                    // command has no workspace option at index 1.
                    symbols[1] = opt2;
                    command.Add(opt2);
                }
            }
            return symbols;
        }

        /// <summary>
        /// Reads the workspace argument from index 0 and the instance label from index 1.
        /// Reordering the symbols in RegisterSymbols without updating these indexes would bind
        /// values to the wrong properties.
        /// </summary>
        public static global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceUseCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
        {
            var parseResult = context.BindingContext.ParseResult;
            return new global::Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceUseCommand.Parameters
            {
                Workspace = /* <sourcegen-suppress-linebreak> */ AssemblyCommandParameters_belbezo.GetValueForArgument<string>(0, /* <sourcegen-missing-symbol> */ "Workspace", parseResult, symbols),
                InstanceLabel = /* <sourcegen-suppress-linebreak> */ AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string>(1, /* <sourcegen-missing-symbol> */ "InstanceLabel", parseResult, symbols),
            };
        }
    }

}
