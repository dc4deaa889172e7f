/*
 * Declares the command-line arguments and options for creating or updating an SQL egress route on
 * a stream, and turns a finished parse into the matching parameter object. RegisterSymbols builds
 * three required positional string arguments and ten options. It adds each one to the given
 * command and stores it at a fixed slot of an array. CreateParameters later reads values back by
 * those same slot numbers, so the array is the only state the two methods share, and they must be
 * called in that order with the same array. Any option can be dropped by an optional filter, and
 * any value type can get its own parser from the caller.
 */
#nullable enable annotations

namespace Zenbedex.System.CommandLine.Generated;
internal static partial class AssemblyCommandParameters_belbezo
{
    public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_EgressRoutes_StreamEgressRouteCreateOrUpdateSqlCommand_Parameters
    {
        /// <summary>
        /// Every symbol built here is added to the given command as soon as it is configured. A
        /// null argumentParsers means built-in conversion for every symbol, and a null optionFilter
        /// keeps every option. serviceProvider is not read in this body.
        /// </summary>
        public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
        {
            // There are thirteen slots, indexed 0 to 12 in the order the symbols are registered
            // below. Slots 0 to 2 hold the positional arguments and are always filled. Slots 3 to
            // 12 hold options and stay null when the filter rejects their option.
            var symbols = new global::System.CommandLine.Symbol[13];

            {
                // The positional arguments are never offered to optionFilter, so all three are
                // always added to the command.
                var argument = "stream-group-name";
                var description = "Stream Group name";
                global::System.CommandLine.Argument<string> argument0;

                // The parser is looked up by target type for each symbol, so one string parser, if
                // present, serves every string argument and option in this method alike.
                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var customParser))
                {
                    // The false passed here is the isDefault flag. It tells System.CommandLine
                    // that the delegate parses the tokens given on the command line, rather than
                    // supplying a default value when the argument is absent.
                    argument0 = new global::System.CommandLine.Argument<string>(
                        argument,
                        new global::System.CommandLine.Parsing.ParseArgument<string>(customParser.ParseArgumentAdapted),
                        false,
                        description);
                }
                else
                {
                    // Without a custom parser, System.CommandLine's default conversion for the
                    // type is used.
                    argument0 = new global::System.CommandLine.Argument<string>(argument, description);
                }

                // The help text shows this placeholder for the argument.
                argument0.HelpName = "string";
                {
                    // Raising the minimum to one makes the argument required. If the arity allowed
                    // zero values, say (0, 1), it becomes (1, 1). An existing minimum of 1 is
                    // kept, and the maximum is never changed. A command line without a stream
                    // group name therefore fails parsing instead of reaching the command with no
                    // value.
                    var minimumNumberOfValues = argument0.Arity.MinimumNumberOfValues;
                    var maximumNumberOfValues = argument0.Arity.MaximumNumberOfValues;
                    argument0.Arity = new global::System.CommandLine.ArgumentArity(minimumNumberOfValues is 0 ? 1 : minimumNumberOfValues, maximumNumberOfValues);
                }
                // CreateParameters reads slot 0 back as StreamGroupName.
                symbols[0] = argument0;
                command.Add(argument0);
            }

            {
                // Same pattern as the stream group argument: required, never filtered, and read
                // back from slot 1 as StreamName.
                var argument = "stream-name";
                var description = "Stream name";
                global::System.CommandLine.Argument<string> argument0;

                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var customParser))
                {
                    argument0 = new global::System.CommandLine.Argument<string>(
                        argument,
                        new global::System.CommandLine.Parsing.ParseArgument<string>(customParser.ParseArgumentAdapted),
                        false,
                        description);
                }
                else
                {
                    argument0 = new global::System.CommandLine.Argument<string>(argument, description);
                }

                argument0.HelpName = "string";
                {
                    var minimumNumberOfValues = argument0.Arity.MinimumNumberOfValues;
                    var maximumNumberOfValues = argument0.Arity.MaximumNumberOfValues;
                    argument0.Arity = new global::System.CommandLine.ArgumentArity(minimumNumberOfValues is 0 ? 1 : minimumNumberOfValues, maximumNumberOfValues);
                }
                symbols[1] = argument0;
                command.Add(argument0);
            }

            {
                // Positional arguments bind in the order they are added to the command. So this
                // third token is taken as the egress route name only after the stream group and
                // stream name have been consumed.
                var argument = "egress-route-name";
                var description = "Egress Route name";
                global::System.CommandLine.Argument<string> argument0;

                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var customParser))
                {
                    argument0 = new global::System.CommandLine.Argument<string>(
                        argument,
                        new global::System.CommandLine.Parsing.ParseArgument<string>(customParser.ParseArgumentAdapted),
                        false,
                        description);
                }
                else
                {
                    argument0 = new global::System.CommandLine.Argument<string>(argument, description);
                }

                argument0.HelpName = "string";
                {
                    var minimumNumberOfValues = argument0.Arity.MinimumNumberOfValues;
                    var maximumNumberOfValues = argument0.Arity.MaximumNumberOfValues;
                    argument0.Arity = new global::System.CommandLine.ArgumentArity(minimumNumberOfValues is 0 ? 1 : minimumNumberOfValues, maximumNumberOfValues);
                }
                symbols[2] = argument0;
                command.Add(argument0);
            }

            {
                // The mapping can be given inline as JSON here, or from a file through
                // --config-path below. This method registers the two independently.
                var option = "--config";
                var description = "Egress Mapping in JSON format. (Egress mapping maps incoming messages from devices to SQL relations/rows.)";
                string[]? aliases = null;
                // The filter sees the long name and description. The alias list is passed as null,
                // so the short alias added later plays no part in the filter's decision.
                global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(option, description, aliases);

                // If the filter returns false, the whole block is skipped. The option is then
                // neither added to the command nor stored, and slot 3 stays null.
                if (optionFilter is null || optionFilter(optionInfo))
                {
                    global::System.CommandLine.Option<string> option0;

                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var customParser))
                    {
                        option0 = new global::System.CommandLine.Option<string>(
                            option,
                            new global::System.CommandLine.Parsing.ParseArgument<string>(customParser.ParseArgumentAdapted),
                            false,
                            description);
                    }
                    else
                    {
                        option0 = new global::System.CommandLine.Option<string>(option, description);
                    }

                    option0.ArgumentHelpName = "string";
                    // Each occurrence of the option takes only one token. In '-c a b', only 'a'
                    // belongs to the option.
                    option0.AllowMultipleArgumentsPerToken = false;
                    // -c is accepted anywhere --config is.
                    option0.AddAlias("-c");
                    symbols[3] = option0;
                    command.Add(option0);
                }
            }

            {
                var option = "--config-path";
                var description = "File path to Egress Mapping in a JSON document file. (Egress mapping maps incoming messages from devices to SQL relations/rows.)";
                string[]? aliases = null;
                global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(option, description, aliases);

                if (optionFilter is null || optionFilter(optionInfo))
                {
                    // The option is typed as FileInfo, so without a custom parser the token is
                    // converted to a FileInfo for that path.
                    global::System.CommandLine.Option<global::System.IO.FileInfo> option0;

                    // A caller can register a FileInfo parser separately from the string one,
                    // since the lookup is by target type.
                    if (argumentParsers is not null && argumentParsers.TryGet<global::System.IO.FileInfo>(out var customParser))
                    {
                        option0 = new global::System.CommandLine.Option<global::System.IO.FileInfo>(
                            option,
                            new global::System.CommandLine.Parsing.ParseArgument<global::System.IO.FileInfo>(customParser.ParseArgumentAdapted),
                            false,
                            description);
                    }
                    else
                    {
                        option0 = new global::System.CommandLine.Option<global::System.IO.FileInfo>(option, description);
                    }

                    // The help placeholder is the type name FileInfo rather than a path-like word.
                    option0.ArgumentHelpName = "FileInfo";
                    option0.AllowMultipleArgumentsPerToken = false;
                    // This alias keeps the double dash, so it is typed as --cp, not -cp.
                    option0.AddAlias("--cp");
                    symbols[4] = option0;
                    command.Add(option0);
                }
            }

            {
                // This option is not marked required here. Parsing succeeds without it, and the
                // rule in its description about new routes is not applied at this stage.
                var option = "--egress-sink-name";
                var description = "Egress Sink name. (Must be provided for a new Egress Route.)";
                string[]? aliases = null;
                global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(option, description, aliases);

                if (optionFilter is null || optionFilter(optionInfo))
                {
                    global::System.CommandLine.Option<string> option0;

                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var customParser))
                    {
                        option0 = new global::System.CommandLine.Option<string>(
                            option,
                            new global::System.CommandLine.Parsing.ParseArgument<string>(customParser.ParseArgumentAdapted),
                            false,
                            description);
                    }
                    else
                    {
                        option0 = new global::System.CommandLine.Option<string>(option, description);
                    }

                    option0.ArgumentHelpName = "string";
                    option0.AllowMultipleArgumentsPerToken = false;
                    // -k is the short form for the sink name.
                    option0.AddAlias("-k");
                    symbols[5] = option0;
                    command.Add(option0);
                }
            }

            {
                var option = "--notification-input";
                var description = "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ";
                string[]? aliases = null;
                global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(option, description, aliases);

                if (optionFilter is null || optionFilter(optionInfo))
                {
                    // The value is a nullable enum, so leaving the option out can be told apart
                    // from choosing any one of its members.
                    global::System.CommandLine.Option<global::System.Nullable<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput>> option0;

                    if (argumentParsers is not null && argumentParsers.TryGet<global::System.Nullable<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput>>(out var customParser))
                    {
                        option0 = new global::System.CommandLine.Option<global::System.Nullable<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput>>(
                            option,
                            new global::System.CommandLine.Parsing.ParseArgument<global::System.Nullable<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput>>(customParser.ParseArgumentAdapted),
                            false,
                            description);
                    }
                    else
                    {
                        option0 = new global::System.CommandLine.Option<global::System.Nullable<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput>>(option, description);
                    }

                    // FromAmong limits the accepted tokens to these three names, so a token such
                    // as 'Batch' is rejected during parsing. An accepted token is then converted
                    // to the enum type by the parser in use.
                    global::System.CommandLine.OptionExtensions.FromAmong(option0, "Messages", "BatchCompletions", "Raw");
                    // The help placeholder repeats the three names by hand. Help and validation
                    // stay in step only while both lines are edited together.
                    option0.ArgumentHelpName = "Messages|BatchCompletions|Raw";
                    option0.AllowMultipleArgumentsPerToken = false;
                    // -t is the short form for the notification input.
                    option0.AddAlias("-t");
                    symbols[6] = option0;
                    command.Add(option0);
                }
            }

            {
                var option = "--is-enabled";
                var description = "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option '--is-enabled false'.";
                string[]? aliases = null;
                global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(option, description, aliases);

                if (optionFilter is null || optionFilter(optionInfo))
                {
                    global::System.CommandLine.Option<global::System.Nullable<bool>> option0;

                    // A nullable bool keeps three states: unset, true and false. An update that
                    // leaves out --is-enabled can therefore be told apart from one that turns
                    // routing off with '--is-enabled false'.
                    if (argumentParsers is not null && argumentParsers.TryGet<global::System.Nullable<bool>>(out var customParser))
                    {
                        option0 = new global::System.CommandLine.Option<global::System.Nullable<bool>>(
                            option,
                            new global::System.CommandLine.Parsing.ParseArgument<global::System.Nullable<bool>>(customParser.ParseArgumentAdapted),
                            false,
                            description);
                    }
                    else
                    {
                        option0 = new global::System.CommandLine.Option<global::System.Nullable<bool>>(option, description);
                    }

                    // No ArgumentHelpName is set for this option, so help falls back to the
                    // library's own placeholder.
                    option0.AllowMultipleArgumentsPerToken = false;
                    option0.AddAlias("-e");
                    symbols[7] = option0;
                    command.Add(option0);
                }
            }

            {
                // The filter expression is kept as plain text. Nothing in this method parses or
                // checks its syntax, so a condition such as the one in the description reaches the
                // parameters unchanged.
                var option = "--with-filter";
                var description = "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition 'starts_with(metadata.deviceId, 'test_') OR metadata.deviceId = 'my_awesome_device'', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like 'test_device_1', 'my_awesome_device' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option '--without-filter'.";
                string[]? aliases = null;
                global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(option, description, aliases);

                if (optionFilter is null || optionFilter(optionInfo))
                {
                    global::System.CommandLine.Option<string> option0;

                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var customParser))
                    {
                        option0 = new global::System.CommandLine.Option<string>(
                            option,
                            new global::System.CommandLine.Parsing.ParseArgument<string>(customParser.ParseArgumentAdapted),
                            false,
                            description);
                    }
                    else
                    {
                        option0 = new global::System.CommandLine.Option<string>(option, description);
                    }

                    option0.ArgumentHelpName = "string";
                    option0.AllowMultipleArgumentsPerToken = false;
                    // -f is the short form for --with-filter.
                    option0.AddAlias("-f");
                    symbols[8] = option0;
                    command.Add(option0);
                }
            }

            {
                // This option and --with-filter are registered separately, and this method does
                // not make them mutually exclusive. They reach the parameter object as
                // WithoutFilter and Filter.
                var option = "--without-filter";
                var description = "Do not use filtering.";
                string[]? aliases = null;
                global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(option, description, aliases);

                if (optionFilter is null || optionFilter(optionInfo))
                {
                    global::System.CommandLine.Option<global::System.Nullable<bool>> option0;

                    if (argumentParsers is not null && argumentParsers.TryGet<global::System.Nullable<bool>>(out var customParser))
                    {
                        option0 = new global::System.CommandLine.Option<global::System.Nullable<bool>>(
                            option,
                            new global::System.CommandLine.Parsing.ParseArgument<global::System.Nullable<bool>>(customParser.ParseArgumentAdapted),
                            false,
                            description);
                    }
                    else
                    {
                        option0 = new global::System.CommandLine.Option<global::System.Nullable<bool>>(option, description);
                    }

                    option0.AllowMultipleArgumentsPerToken = false;
                    // The only alias is another long form, --without-f. There is no single-letter
                    // alias.
                    option0.AddAlias("--without-f");
                    symbols[9] = option0;
                    command.Add(option0);
                }
            }

            {
                // The count is a nullable int, so leaving the option out stays distinct from any
                // number, which is how the description's 'omit to leave unchanged' can be told
                // apart.
                var option = "--partition-count";
                var description = "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.";
                string[]? aliases = null;
                global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(option, description, aliases);

                if (optionFilter is null || optionFilter(optionInfo))
                {
                    global::System.CommandLine.Option<global::System.Nullable<int>> option0;

                    if (argumentParsers is not null && argumentParsers.TryGet<global::System.Nullable<int>>(out var customParser))
                    {
                        option0 = new global::System.CommandLine.Option<global::System.Nullable<int>>(
                            option,
                            new global::System.CommandLine.Parsing.ParseArgument<global::System.Nullable<int>>(customParser.ParseArgumentAdapted),
                            false,
                            description);
                    }
                    else
                    {
                        option0 = new global::System.CommandLine.Option<global::System.Nullable<int>>(option, description);
                    }

                    // Without a custom parser, text that is not an integer, such as 'two', fails
                    // the default conversion and is reported as a parse error.
                    option0.ArgumentHelpName = "integer";
                    option0.AllowMultipleArgumentsPerToken = false;
                    // This is the one option that gets no short alias.
                    symbols[10] = option0;
                    command.Add(option0);
                }
            }

            {
                // The instance label is an ordinary optional string with the short form -i.
                var option = "--instance-label";
                var description = "Label for IoT Platform instance";
                string[]? aliases = null;
                global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(option, description, aliases);

                if (optionFilter is null || optionFilter(optionInfo))
                {
                    global::System.CommandLine.Option<string> option0;

                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var customParser))
                    {
                        option0 = new global::System.CommandLine.Option<string>(
                            option,
                            new global::System.CommandLine.Parsing.ParseArgument<string>(customParser.ParseArgumentAdapted),
                            false,
                            description);
                    }
                    else
                    {
                        option0 = new global::System.CommandLine.Option<string>(option, description);
                    }

                    option0.ArgumentHelpName = "string";
                    option0.AllowMultipleArgumentsPerToken = false;
                    option0.AddAlias("-i");
                    symbols[11] = option0;
                    command.Add(option0);
                }
            }

            {
                // The value is kept as a single string whether it holds a workspace ID or a name.
                // This method does not tell the two apart.
                var option = "--workspace";
                var description = "Workspace ID / Name";
                string[]? aliases = null;
                global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(option, description, aliases);

                if (optionFilter is null || optionFilter(optionInfo))
                {
                    global::System.CommandLine.Option<string> option0;

                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var customParser))
                    {
                        option0 = new global::System.CommandLine.Option<string>(
                            option,
                            new global::System.CommandLine.Parsing.ParseArgument<string>(customParser.ParseArgumentAdapted),
                            false,
                            description);
                    }
                    else
                    {
                        option0 = new global::System.CommandLine.Option<string>(option, description);
                    }

                    option0.ArgumentHelpName = "string";
                    option0.AllowMultipleArgumentsPerToken = false;
                    // -w is the short form, and slot 12 is the last of the thirteen.
                    option0.AddAlias("-w");
                    symbols[12] = option0;
                    command.Add(option0);
                }
            }

            // The caller must keep this array and pass it to CreateParameters, because slot
            // numbers are the only link between a registered symbol and the property it fills.
            return symbols;
        }

        /// <summary>
        /// Builds the parameter object after parsing has finished. symbols must be the array
        /// RegisterSymbols returned for the same command, or the indices would point at the wrong
        /// symbols.
        /// </summary>
        public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateSqlCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
        {
            // Every value comes from the one ParseResult held by the invocation's binding context.
            var parseResult = context.BindingContext.ParseResult;
            return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateSqlCommand.Parameters()
            {
                // Each getter receives a slot index, the name of the property it fills, the parse
                // result and the symbol array. Slots 0 to 2 use the argument getter because they
                // always hold arguments, and slots 3 to 12 use the option getter. Every index must
                // match the slot chosen in RegisterSymbols. For example, Input reads slot 6, which
                // holds --notification-input, and PartitionCount reads slot 10, which holds
                // --partition-count.
                StreamGroupName = GetValueForArgument<string>(0, "StreamGroupName", parseResult, symbols),
                StreamName = GetValueForArgument<string>(1, "StreamName", parseResult, symbols),
                EgressRouteName = GetValueForArgument<string>(2, "EgressRouteName", parseResult, symbols),
                Config = GetValueForOptionNullable<string>(3, "Config", parseResult, symbols),
                ConfigPath = GetValueForOptionNullable<global::System.IO.FileInfo>(4, "ConfigPath", parseResult, symbols),
                EgressSinkName = GetValueForOptionNullable<string>(5, "EgressSinkName", parseResult, symbols),
                Input = GetValueForOptionNullable<global::System.Nullable<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput>>(6, "Input", parseResult, symbols),
                IsEnabled = GetValueForOptionNullable<global::System.Nullable<bool>>(7, "IsEnabled", parseResult, symbols),
                Filter = GetValueForOptionNullable<string>(8, "Filter", parseResult, symbols),
                WithoutFilter = GetValueForOptionNullable<global::System.Nullable<bool>>(9, "WithoutFilter", parseResult, symbols),
                PartitionCount = GetValueForOptionNullable<global::System.Nullable<int>>(10, "PartitionCount", parseResult, symbols),
                InstanceLabel = GetValueForOptionNullable<string>(11, "InstanceLabel", parseResult, symbols),
                Workspace = GetValueForOptionNullable<string>(12, "Workspace", parseResult, symbols),
            };
        }
    }
}
