/*
 * Registers the positional arguments and options for creating or updating a stream's egress route,
 * then turns a parse result into the command's Parameters object. RegisterSymbols builds three
 * arguments and up to ten options. It adds each one to the command and records it in a fixed-index
 * symbol array. CreateParameters reads the parsed values back through that same array by index.
 * The array passed to CreateParameters must be the one RegisterSymbols returned, because the slot
 * numbers are the only link between a symbol and the property it fills.
 */
using global::System.CommandLine;

namespace Zenbedex.System.CommandLine.Generated
{
    #pragma warning disable

    internal static partial class AssemblyCommandParameters_belbezo
    {
        /// <summary>
        /// Both methods share one slot layout: slots 0 to 2 hold the arguments and slots 3 to 12
        /// hold the options. Adding, removing or reordering a symbol means changing both methods
        /// together.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_EgressRoutes_StreamEgressRouteCreateOrUpdatePlatformStreamCommand_Parameters
        {
            /// <summary>
            /// Positional arguments are always added. Each option is first described as an
            /// OptionInfo and offered to optionFilter, and a null filter admits every option. The
            /// argumentParsers value is passed through to every CreateArgument and CreateOption
            /// call.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider? serviceProvider)
            {
                // Thirteen slots hold three arguments plus ten options. An option the filter
                // rejects leaves its slot null and is never added to the command, so the returned
                // array keeps gaps instead of shrinking, and every later index stays fixed.
                var symbols = new global::System.CommandLine.Symbol[13];
                {
                    // Arity (1, 1) demands exactly one value. Arguments bind by position, so the
                    // order of these three blocks sets the order in which users type group, stream
                    // and route names.
                    var arg_0 = CreateArgument<string>("stream-group-name", "Stream Group name", false, argumentParsers, arity: (1, 1), hintName: "string");
                    symbols[0] = arg_0;
                    // Adding the symbol to the command is what lets the parser match tokens to it;
                    // storing it in the array alone would not.
                    command.Add(arg_0);
                }
                {
                    var arg_1 = CreateArgument<string>("stream-name", "Stream name", false, argumentParsers, arity: (1, 1), hintName: "string");
                    symbols[1] = arg_1;
                    command.Add(arg_1);
                }
                {
                    var arg_2 = CreateArgument<string>("egress-route-name", "Egress Route name", false, argumentParsers, arity: (1, 1), hintName: "string");
                    symbols[2] = arg_2;
                    command.Add(arg_2);
                }
                {
                    // This OptionInfo exists only for the filter's decision, and the parsed option
                    // is created separately below. Its name and description must therefore be kept
                    // in step with the CreateOption call.
                    var opt_0 = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--target-stream-group", "The target stream group for the egress route.", []);
                    // Short-circuit evaluation means a missing filter is never invoked, and the
                    // option is then registered unconditionally.
                    if (optionFilter is null || optionFilter(opt_0))
                    {
                        // Slot 3 must match the index CreateParameters reads for
                        // TargetStreamGroup; the long name and the --tsg alias both resolve to
                        // this one option.
                        var opt_0_new = CreateOption<string>("--target-stream-group", "The target stream group for the egress route.", false, argumentParsers, allowMultipleArgumentsPerToken: false, hintName: "string", aliases: ["--tsg"]);
                        symbols[3] = opt_0_new;
                        command.Add(opt_0_new);
                    }
                }
                {
                    var opt_1 = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--target-stream", "The target stream for the egress route.", []);
                    if (optionFilter is null || optionFilter(opt_1))
                    {
                        var opt_1_new = CreateOption<string>("--target-stream", "The target stream for the egress route.", false, argumentParsers, allowMultipleArgumentsPerToken: false, hintName: "string", aliases: ["--ts"]);
                        symbols[4] = opt_1_new;
                        command.Add(opt_1_new);
                    }
                }
                {
                    var opt_2 = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--egress-sink-name", "Egress Sink name. (Must be provided for a new Egress Route.)", []);
                    if (optionFilter is null || optionFilter(opt_2))
                    {
                        // Slot 5 feeds EgressSinkName. The "must be provided for a new route" rule
                        // appears only in the help text and is not enforced in this method.
                        var opt_2_new = CreateOption<string>("--egress-sink-name", "Egress Sink name. (Must be provided for a new Egress Route.)", false, argumentParsers, allowMultipleArgumentsPerToken: false, hintName: "string", aliases: ["-k"]);
                        symbols[5] = opt_2_new;
                        command.Add(opt_2_new);
                    }
                }
                {
                    var opt_3 = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--notification-input", "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ", []);
                    if (optionFilter is null || optionFilter(opt_3))
                    {
                        // FromAmong restricts accepted values to the three listed names. The hint
                        // text spells out the same choices for help output.
                        var opt_3_new = CreateOption<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>("--notification-input", "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ", false, argumentParsers, allowMultipleArgumentsPerToken: false, hintName: "Messages|BatchCompletions|Raw", aliases: ["-t"]).FromAmong("Messages", "BatchCompletions", "Raw");
                        symbols[6] = opt_3_new;
                        command.Add(opt_3_new);
                    }
                }
                {
                    var opt_4 = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--is-enabled", "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option '--is-enabled false'.", []);
                    if (optionFilter is null || optionFilter(opt_4))
                    {
                        // The nullable bool leaves room for an omitted option to stay distinct
                        // from an explicit false, which is what the help text's "--is-enabled
                        // false" example relies on.
                        var opt_4_new = CreateOption<bool?>("--is-enabled", "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option '--is-enabled false'.", false, argumentParsers, allowMultipleArgumentsPerToken: false, aliases: ["-e"]);
                        symbols[7] = opt_4_new;
                        command.Add(opt_4_new);
                    }
                }
                {
                    var opt_5 = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--with-filter", "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition 'starts_with(metadata.deviceId, 'test_') OR metadata.deviceId = 'my_awesome_device'', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like 'test_device_1', 'my_awesome_device' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option '--without-filter'.", []);
                    if (optionFilter is null || optionFilter(opt_5))
                    {
                        // The condition arrives as one string value, so a condition containing
                        // spaces has to be quoted by the shell to reach the parser as a single
                        // token.
                        var opt_5_new = CreateOption<string?>("--with-filter", "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition 'starts_with(metadata.deviceId, 'test_') OR metadata.deviceId = 'my_awesome_device'', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like 'test_device_1', 'my_awesome_device' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option '--without-filter'.", false, argumentParsers, allowMultipleArgumentsPerToken: false, hintName: "string", aliases: ["-f"]);
                        symbols[8] = opt_5_new;
                        command.Add(opt_5_new);
                    }
                }
                {
                    var opt_6 = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--without-filter", "Do not use filtering.", []);
                    if (optionFilter is null || optionFilter(opt_6))
                    {
                        // --with-filter in slot 8 and --without-filter in slot 9 are registered
                        // independently, and nothing in this method stops both being given
                        // together.
                        var opt_6_new = CreateOption<bool?>("--without-filter", "Do not use filtering.", false, argumentParsers, allowMultipleArgumentsPerToken: false, aliases: ["--without-f"]);
                        symbols[9] = opt_6_new;
                        command.Add(opt_6_new);
                    }
                }
                {
                    var opt_7 = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--partition-count", "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.", []);
                    if (optionFilter is null || optionFilter(opt_7))
                    {
                        // Slot 10 feeds PartitionCount, and its value is parsed as an integer.
                        // Unlike most options here, no alias is passed.
                        var opt_7_new = CreateOption<int?>("--partition-count", "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.", false, argumentParsers, allowMultipleArgumentsPerToken: false, hintName: "integer");
                        symbols[10] = opt_7_new;
                        command.Add(opt_7_new);
                    }
                }
                {
                    var opt_8 = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance", []);
                    if (optionFilter is null || optionFilter(opt_8))
                    {
                        // Slot 11 feeds InstanceLabel.
                        var opt_8_new = CreateOption<string?>("--instance-label", "Label for IoT Platform instance", false, argumentParsers, allowMultipleArgumentsPerToken: false, hintName: "string", aliases: ["-i"]);
                        symbols[11] = opt_8_new;
                        command.Add(opt_8_new);
                    }
                }
                {
                    var opt_9 = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name", []);
                    if (optionFilter is null || optionFilter(opt_9))
                    {
                        // Slot 12 is the last slot and feeds Workspace; the "-w" alias selects the
                        // same option.
                        var opt_9_new = CreateOption<string?>("--workspace", "Workspace ID / Name", false, argumentParsers, allowMultipleArgumentsPerToken: false, hintName: "string", aliases: ["-w"]);
                        symbols[12] = opt_9_new;
                        command.Add(opt_9_new);
                    }
                }
                // The array is returned with null entries wherever the filter declined an option,
                // so its length is always 13.
                return symbols;
            }

            /// <summary>
            /// Maps the parse result onto the command's Parameters by pairing each slot index with
            /// the property name passed alongside it. It relies on the symbols array
            /// RegisterSymbols built for this same command, because an array with another layout
            /// would bind values to the wrong properties.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdatePlatformStreamCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                // The parse result for this invocation holds the tokens already matched against
                // the symbols registered earlier.
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdatePlatformStreamCommand.Parameters()
                {
                    // Example: for "g1 s1 r1 --tsg g2 -t Raw", slots 0 to 2 give StreamGroupName
                    // g1, StreamName s1 and EgressRouteName r1. Slot 3 gives TargetStreamGroup g2
                    // through its alias, and slot 6 gives Input Raw; the other option slots had no
                    // tokens supplied.
                    StreamGroupName = GetValueForArgument<string>(0, "StreamGroupName", parseResult, symbols),
                    StreamName = GetValueForArgument<string>(1, "StreamName", parseResult, symbols),
                    EgressRouteName = GetValueForArgument<string>(2, "EgressRouteName", parseResult, symbols),
                    TargetStreamGroup = GetValueForOptionNullable<string>(3, "TargetStreamGroup", parseResult, symbols),
                    TargetStream = GetValueForOptionNullable<string>(4, "TargetStream", parseResult, symbols),
                    EgressSinkName = GetValueForOptionNullable<string>(5, "EgressSinkName", parseResult, symbols),
                    Input = GetValueForOptionNullable<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(6, "Input", parseResult, symbols),
                    IsEnabled = GetValueForOptionNullable<bool?>(7, "IsEnabled", parseResult, symbols),
                    Filter = GetValueForOptionNullable<string>(8, "Filter", parseResult, symbols),
                    WithoutFilter = GetValueForOptionNullable<bool?>(9, "WithoutFilter", parseResult, symbols),
                    PartitionCount = GetValueForOptionNullable<int?>(10, "PartitionCount", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string?>(11, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string?>(12, "Workspace", parseResult, symbols),
                };
            }
        }

    }
}
