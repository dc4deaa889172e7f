/*
 * Connects command-line parsing to the parameter objects of two egress-route create-or-update
 * commands. For the Event Hub command, RegisterSymbols builds three positional arguments and
 * eleven options, adds each one to the command, and stores it at a fixed index in a symbol array.
 * CreateParameters reads the parse result at those same indices to fill the command's Parameters
 * object. The delta command has only its CreateParameters here, and it reads seventeen positions.
 * The index order ties registration and reading together, so adding, removing or moving a symbol
 * means changing both sides at the same index.
 */
#nullable enable
using CliParametersGeneration = Zenbedex.System.CommandLine.Commands.Parameters;
using global::System.CommandLine;

namespace Zenbedex.System.CommandLine.Generated
{
    static partial class AssemblyCommandParameters_belbezo
    {
        public static partial class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_EgressRoutes_StreamEgressRouteCreateOrUpdateDeltaCommand_Parameters
        {
            /// <summary>
            /// Fills the delta command's Parameters from one parse. Positions 0 to 2 of the symbols
            /// array must be the three positional arguments and positions 3 to 16 the options, in
            /// the order listed below, so the array needs at least seventeen entries.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                // Every property below is read from this one ParseResult, so all values come from
                // the same invocation.
                var parseResult = context.BindingContext.ParseResult;
                var parameters = new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.Parameters()
                {
                    // The three names go through GetValueForArgument. Every later property uses
                    // GetValueForOptionNullable with a nullable target type (string?, bool?, int?,
                    // or a nullable SchemaConfig or EgressRouteInput), so each of those properties
                    // can hold null.
                    StreamGroupName = GetValueForArgument<string>(0, "StreamGroupName", parseResult, symbols),
                    StreamName = GetValueForArgument<string>(1, "StreamName", parseResult, symbols),
                    EgressRouteName = GetValueForArgument<string>(2, "EgressRouteName", parseResult, symbols),
                    DirectoryPath = GetValueForOptionNullable<string?>(3, "DirectoryPath", parseResult, symbols),
                    Schema = GetValueForOptionNullable<global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.SchemaConfig?>(4, "Schema", parseResult, symbols),
                    SchemaBinaryContentType = GetValueForOptionNullable<string?>(5, "SchemaBinaryContentType", parseResult, symbols),
                    SchemaOtelLogs = GetValueForOptionNullable<bool?>(6, "SchemaOtelLogs", parseResult, symbols),
                    SchemaOtelMetrics = GetValueForOptionNullable<bool?>(7, "SchemaOtelMetrics", parseResult, symbols),
                    SchemaOtelTraces = GetValueForOptionNullable<bool?>(8, "SchemaOtelTraces", parseResult, symbols),
                    EgressSinkName = GetValueForOptionNullable<string?>(9, "EgressSinkName", parseResult, symbols),
                    Input = GetValueForOptionNullable<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(10, "Input", parseResult, symbols),
                    IsEnabled = GetValueForOptionNullable<bool?>(11, "IsEnabled", parseResult, symbols),
                    Filter = GetValueForOptionNullable<string?>(12, "Filter", parseResult, symbols),
                    WithoutFilter = GetValueForOptionNullable<bool?>(13, "WithoutFilter", parseResult, symbols),
                    PartitionCount = GetValueForOptionNullable<int?>(14, "PartitionCount", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string?>(15, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string?>(16, "Workspace", parseResult, symbols),
                };
                return parameters;
            }
        }

        /// <summary>
        /// Holds both halves of the Event Hub command's binding: RegisterSymbols defines the
        /// symbols and records their positions, and CreateParameters reads values back by those
        /// positions.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_EgressRoutes_StreamEgressRouteCreateOrUpdateEventHubCommand_Parameters
        {
            /// <summary>
            /// Builds the symbols, adds them to the command and returns them in slot order. A null
            /// argumentParsers means every symbol uses the library's default parsing. A null
            /// optionFilter means every option is registered. Positional arguments are added
            /// whatever the filter says.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, CliParametersGeneration::ArgumentParsers? argumentParsers, CliParametersGeneration::OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // There are fourteen slots: 0 to 2 for the positional arguments and 3 to 13 for
                // the options. A slot whose option the filter rejects is never assigned and keeps
                // its default null.
                var symbols = new global::System.CommandLine.Symbol[14];

                // Uses a custom parser only when a parser collection was given and TryGet finds
                // one for string. Its ParseArgumentAdapted becomes the parse delegate, and false
                // is the isDefault flag. Otherwise the argument uses default parsing with only a
                // name and description. All symbols below follow this same two-way choice for
                // their own value type.
                var symbolg0 = argumentParsers is not null && argumentParsers.TryGet<string>(out var parserg0)
                    ? new global::System.CommandLine.Argument<string>("stream-group-name", parserg0.ParseArgumentAdapted, false, "Stream Group name")
                    : new global::System.CommandLine.Argument<string>(name: "stream-group-name", description: "Stream Group name");

                // Sets the placeholder shown for this argument's value in help output.
                symbolg0.HelpName = "string";
                // Raises a minimum arity of 0 to 1 and keeps the maximum, so the argument cannot
                // be left out. For example, an arity of min 0, max 1 becomes min 1, max 1. A
                // minimum that is already nonzero is kept as it is.
                symbolg0.Arity = new global::System.CommandLine.ArgumentArity(minimumNumberOfValues: symbolg0.Arity.MinimumNumberOfValues != 0 ? symbolg0.Arity.MinimumNumberOfValues : 1, maximumNumberOfValues: symbolg0.Arity.MaximumNumberOfValues);

                // The argument is attached to the command before its slot is recorded. Arguments
                // are positional, so the add order stream-group-name, stream-name,
                // egress-route-name is also the order in which they are read from the command
                // line.
                command.Add(symbolg0);

                // Slot 0 is the index CreateParameters uses for StreamGroupName.
                symbols[0] = symbolg0;

                // Second positional argument, built the same way as stream-group-name, stored in
                // slot 1 and read as StreamName.
                var symbolg1 = argumentParsers is not null && argumentParsers.TryGet<string>(out var parserg1)
                    ? new global::System.CommandLine.Argument<string>("stream-name", parserg1.ParseArgumentAdapted, false, "Stream name")
                    : new global::System.CommandLine.Argument<string>(name: "stream-name", description: "Stream name");

                symbolg1.HelpName = "string";
                symbolg1.Arity = new global::System.CommandLine.ArgumentArity(minimumNumberOfValues: symbolg1.Arity.MinimumNumberOfValues != 0 ? symbolg1.Arity.MinimumNumberOfValues : 1, maximumNumberOfValues: symbolg1.Arity.MaximumNumberOfValues);

                command.Add(symbolg1);

                symbols[1] = symbolg1;

                // Third positional argument, stored in slot 2 and read as EgressRouteName.
                var symbolg2 = argumentParsers is not null && argumentParsers.TryGet<string>(out var parserg2)
                    ? new global::System.CommandLine.Argument<string>("egress-route-name", parserg2.ParseArgumentAdapted, false, "Egress Route name")
                    : new global::System.CommandLine.Argument<string>(name: "egress-route-name", description: "Egress Route name");

                symbolg2.HelpName = "string";
                symbolg2.Arity = new global::System.CommandLine.ArgumentArity(minimumNumberOfValues: symbolg2.Arity.MinimumNumberOfValues != 0 ? symbolg2.Arity.MinimumNumberOfValues : 1, maximumNumberOfValues: symbolg2.Arity.MaximumNumberOfValues);

                command.Add(symbolg2);

                symbols[2] = symbolg2;

                // This bool? option gets no ArgumentHelpName, unlike the string and int options.
                // It can be given as -x or --disable-payload-embedding.
                var symbolo0 = argumentParsers is not null && argumentParsers.TryGet<bool?>(out var parsero0)
                    ? new global::System.CommandLine.Option<bool?>(new[] { "-x", "--disable-payload-embedding" }, parsero0.ParseArgumentAdapted, false, "If set, the payload of messages routed to the Event Hub will never be embedded, even if it would fit. Instead, the payload will be always sent in the a form of a link to a blob within stream storage. Thanks to that, the volume of data sent through the Event Hub can be significantly reduced.")
                    : new global::System.CommandLine.Option<bool?>(aliases: new[] { "-x", "--disable-payload-embedding" }, description: "If set, the payload of messages routed to the Event Hub will never be embedded, even if it would fit. Instead, the payload will be always sent in the a form of a link to a blob within stream storage. Thanks to that, the volume of data sent through the Event Hub can be significantly reduced.");

                // The filter receives only the long alias and the description. When it returns
                // false, the option is neither added to the command nor stored, so slot 3 stays
                // null. The same gate repeats for every option below.
                if ((optionFilter is null) || optionFilter(new CliParametersGeneration::OptionInfo(name: "--disable-payload-embedding", description: "If set, the payload of messages routed to the Event Hub will never be embedded, even if it would fit. Instead, the payload will be always sent in the a form of a link to a blob within stream storage. Thanks to that, the volume of data sent through the Event Hub can be significantly reduced.")))
                {
                    // Slot 3 is read as DisablePayloadEmbedding.
                    symbols[3] = symbolo0;
                    command.Add(symbolo0);
                }

                // The value is a pattern with placeholders in braces, as in the description's
                // example. The text is passed on as typed, and this code does not expand or check
                // it.
                var symbolo1 = argumentParsers is not null && argumentParsers.TryGet<string>(out var parsero1)
                    ? new global::System.CommandLine.Option<string>(new[] { "-p", "--with-partition-key-pattern" }, parsero1.ParseArgumentAdapted, false, "Custom partition key pattern. You can customize the partition key that will be used for each notification sent to the Event Hub egress. It's an interpolated string. Example: '{WorkspaceId}_{streamGroupName}_{deviceId}'.")
                    : new global::System.CommandLine.Option<string>(aliases: new[] { "-p", "--with-partition-key-pattern" }, description: "Custom partition key pattern. You can customize the partition key that will be used for each notification sent to the Event Hub egress. It's an interpolated string. Example: '{WorkspaceId}_{streamGroupName}_{deviceId}'.");

                symbolo1.ArgumentHelpName = "string";

                // If the filter keeps this option, it fills slot 4, which CreateParameters reads
                // as PartitionKeyPattern.
                if ((optionFilter is null) || optionFilter(new CliParametersGeneration::OptionInfo(name: "--with-partition-key-pattern", description: "Custom partition key pattern. You can customize the partition key that will be used for each notification sent to the Event Hub egress. It's an interpolated string. Example: '{WorkspaceId}_{streamGroupName}_{deviceId}'.")))
                {
                    symbols[4] = symbolo1;
                    command.Add(symbolo1);
                }

                // The companion switch to --with-partition-key-pattern, registered on its own with
                // the aliases --without-p and --without-partition-key-pattern. Nothing here stops
                // both from being given in one invocation.
                var symbolo2 = argumentParsers is not null && argumentParsers.TryGet<bool?>(out var parsero2)
                    ? new global::System.CommandLine.Option<bool?>(new[] { "--without-p", "--without-partition-key-pattern" }, parsero2.ParseArgumentAdapted, false, "Do not use custom partition key pattern.")
                    : new global::System.CommandLine.Option<bool?>(aliases: new[] { "--without-p", "--without-partition-key-pattern" }, description: "Do not use custom partition key pattern.");

                if ((optionFilter is null) || optionFilter(new CliParametersGeneration::OptionInfo(name: "--without-partition-key-pattern", description: "Do not use custom partition key pattern.")))
                {
                    // Slot 5 is read as WithoutPartitionKeyPattern.
                    symbols[5] = symbolo2;
                    command.Add(symbolo2);
                }

                // The option itself is optional. The requirement to name a sink for a new route
                // appears only in the help text and is not checked here.
                var symbolo3 = argumentParsers is not null && argumentParsers.TryGet<string>(out var parsero3)
                    ? new global::System.CommandLine.Option<string>(new[] { "-k", "--egress-sink-name" }, parsero3.ParseArgumentAdapted, false, "Egress Sink name. (Must be provided for a new Egress Route.)")
                    : new global::System.CommandLine.Option<string>(aliases: new[] { "-k", "--egress-sink-name" }, description: "Egress Sink name. (Must be provided for a new Egress Route.)");

                symbolo3.ArgumentHelpName = "string";

                if ((optionFilter is null) || optionFilter(new CliParametersGeneration::OptionInfo(name: "--egress-sink-name", description: "Egress Sink name. (Must be provided for a new Egress Route.)")))
                {
                    // Slot 6 is read as EgressSinkName.
                    symbols[6] = symbolo3;
                    command.Add(symbolo3);
                }

                // Option of the nullable enum type EgressRouteInput, which can be given as -t or
                // --notification-input.
                var symbolo4 = argumentParsers is not null && argumentParsers.TryGet<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(out var parsero4)
                    ? new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(new[] { "-t", "--notification-input" }, parsero4.ParseArgumentAdapted, false, "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ")
                    : new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(aliases: new[] { "-t", "--notification-input" }, description: "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ");

                // Limits the accepted tokens to the three listed, so any other word is reported as
                // a parse error instead of being converted.
                symbolo4.FromAmong("Messages", "BatchCompletions", "Raw");
                // Shows the allowed values joined by pipes in help, in place of a generic type
                // name.
                symbolo4.ArgumentHelpName = "Messages|BatchCompletions|Raw";

                if ((optionFilter is null) || optionFilter(new CliParametersGeneration::OptionInfo(name: "--notification-input", description: "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ")))
                {
                    // Slot 7 is read as Input.
                    symbols[7] = symbolo4;
                    command.Add(symbolo4);
                }

                // Being bool?, the option separates three cases: not given, which leaves the value
                // null, true, and false. The description's '--is-enabled false' form covers the
                // false case.
                var symbolo5 = argumentParsers is not null && argumentParsers.TryGet<bool?>(out var parsero5)
                    ? new global::System.CommandLine.Option<bool?>(new[] { "-e", "--is-enabled" }, parsero5.ParseArgumentAdapted, false, "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option '--is-enabled false'.")
                    : new global::System.CommandLine.Option<bool?>(aliases: new[] { "-e", "--is-enabled" }, description: "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option '--is-enabled false'.");

                if ((optionFilter is null) || optionFilter(new CliParametersGeneration::OptionInfo(name: "--is-enabled", description: "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option '--is-enabled false'.")))
                {
                    // Slot 8 is read as IsEnabled.
                    symbols[8] = symbolo5;
                    command.Add(symbolo5);
                }

                // The filter condition is kept as one string. This code does not parse or check
                // its syntax, so a condition with quotes must reach the program as a single token.
                var symbolo6 = argumentParsers is not null && argumentParsers.TryGet<string>(out var parsero6)
                    ? new global::System.CommandLine.Option<string>(new[] { "-f", "--with-filter" }, parsero6.ParseArgumentAdapted, false, "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition 'starts_with(metadata.deviceId, 'test_') OR metadata.deviceId = 'my_awesome_device'', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like 'test_device_1', 'my_awesome_device' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option '--without-filter'.")
                    : new global::System.CommandLine.Option<string>(aliases: new[] { "-f", "--with-filter" }, description: "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition 'starts_with(metadata.deviceId, 'test_') OR metadata.deviceId = 'my_awesome_device'', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like 'test_device_1', 'my_awesome_device' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option '--without-filter'.");

                symbolo6.ArgumentHelpName = "string";

                if ((optionFilter is null) || optionFilter(new CliParametersGeneration::OptionInfo(name: "--with-filter", description: "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition 'starts_with(metadata.deviceId, 'test_') OR metadata.deviceId = 'my_awesome_device'', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like 'test_device_1', 'my_awesome_device' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option '--without-filter'.")))
                {
                    // Slot 9 is read as Filter.
                    symbols[9] = symbolo6;
                    command.Add(symbolo6);
                }

                // The counterpart of --with-filter, stored separately in slot 10. Like the
                // partition-key pair, the two options are not checked against each other here.
                var symbolo7 = argumentParsers is not null && argumentParsers.TryGet<bool?>(out var parsero7)
                    ? new global::System.CommandLine.Option<bool?>(new[] { "--without-f", "--without-filter" }, parsero7.ParseArgumentAdapted, false, "Do not use filtering.")
                    : new global::System.CommandLine.Option<bool?>(aliases: new[] { "--without-f", "--without-filter" }, description: "Do not use filtering.");

                if ((optionFilter is null) || optionFilter(new CliParametersGeneration::OptionInfo(name: "--without-filter", description: "Do not use filtering.")))
                {
                    symbols[10] = symbolo7;
                    command.Add(symbolo7);
                }

                // This option has a long alias only. The greater-than-zero rule is stated in the
                // description, but nothing in this method enforces it.
                var symbolo8 = argumentParsers is not null && argumentParsers.TryGet<int?>(out var parsero8)
                    ? new global::System.CommandLine.Option<int?>(new[] { "--partition-count" }, parsero8.ParseArgumentAdapted, false, "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.")
                    : new global::System.CommandLine.Option<int?>(aliases: new[] { "--partition-count" }, description: "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.");

                // The help placeholder reads "integer" to match the int? value type.
                symbolo8.ArgumentHelpName = "integer";

                if ((optionFilter is null) || optionFilter(new CliParametersGeneration::OptionInfo(name: "--partition-count", description: "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.")))
                {
                    // Slot 11 is read as PartitionCount.
                    symbols[11] = symbolo8;
                    command.Add(symbolo8);
                }

                // Slot 12 holds the instance label option, read as InstanceLabel.
                var symbolo9 = argumentParsers is not null && argumentParsers.TryGet<string>(out var parsero9)
                    ? new global::System.CommandLine.Option<string>(new[] { "-i", "--instance-label" }, parsero9.ParseArgumentAdapted, false, "Label for IoT Platform instance")
                    : new global::System.CommandLine.Option<string>(aliases: new[] { "-i", "--instance-label" }, description: "Label for IoT Platform instance");

                symbolo9.ArgumentHelpName = "string";

                if ((optionFilter is null) || optionFilter(new CliParametersGeneration::OptionInfo(name: "--instance-label", description: "Label for IoT Platform instance")))
                {
                    symbols[12] = symbolo9;
                    command.Add(symbolo9);
                }

                // Slot 13, the last of the fourteen, holds the workspace option, read as
                // Workspace.
                var symbolo10 = argumentParsers is not null && argumentParsers.TryGet<string>(out var parsero10)
                    ? new global::System.CommandLine.Option<string>(new[] { "-w", "--workspace" }, parsero10.ParseArgumentAdapted, false, "Workspace ID / Name")
                    : new global::System.CommandLine.Option<string>(aliases: new[] { "-w", "--workspace" }, description: "Workspace ID / Name");

                symbolo10.ArgumentHelpName = "string";

                if ((optionFilter is null) || optionFilter(new CliParametersGeneration::OptionInfo(name: "--workspace", description: "Workspace ID / Name")))
                {
                    symbols[13] = symbolo10;
                    command.Add(symbolo10);
                }

                // The caller must keep this array and pass it to CreateParameters for the same
                // command. The indices there are fixed, so a new array in a different order would
                // bind values to the wrong properties.
                return symbols;
            }

            /// <summary>
            /// Reads the fourteen slots written by RegisterSymbols back into the Event Hub
            /// command's Parameters. Each index and property name here must match the slot that
            /// RegisterSymbols assigned.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateEventHubCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                var parameters = new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateEventHubCommand.Parameters()
                {
                    // Slots 0 to 2 are the positional arguments. For example, slot 4 was filled by
                    // --with-partition-key-pattern, so it becomes PartitionKeyPattern, and slot
                    // 11, --partition-count, becomes PartitionCount as an int?.
                    StreamGroupName = GetValueForArgument<string>(0, "StreamGroupName", parseResult, symbols),
                    StreamName = GetValueForArgument<string>(1, "StreamName", parseResult, symbols),
                    EgressRouteName = GetValueForArgument<string>(2, "EgressRouteName", parseResult, symbols),
                    DisablePayloadEmbedding = GetValueForOptionNullable<bool?>(3, "DisablePayloadEmbedding", parseResult, symbols),
                    PartitionKeyPattern = GetValueForOptionNullable<string?>(4, "PartitionKeyPattern", parseResult, symbols),
                    WithoutPartitionKeyPattern = GetValueForOptionNullable<bool?>(5, "WithoutPartitionKeyPattern", parseResult, symbols),
                    EgressSinkName = GetValueForOptionNullable<string?>(6, "EgressSinkName", parseResult, symbols),
                    Input = GetValueForOptionNullable<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(7, "Input", parseResult, symbols),
                    IsEnabled = GetValueForOptionNullable<bool?>(8, "IsEnabled", parseResult, symbols),
                    Filter = GetValueForOptionNullable<string?>(9, "Filter", parseResult, symbols),
                    WithoutFilter = GetValueForOptionNullable<bool?>(10, "WithoutFilter", parseResult, symbols),
                    PartitionCount = GetValueForOptionNullable<int?>(11, "PartitionCount", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string?>(12, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string?>(13, "Workspace", parseResult, symbols),
                };
                return parameters;
            }
        }
    }
}
