namespace Zenbedex.System.CommandLine.Generated
{
    using global::Zenbedex.System.CommandLine;
    using global::System;
    using global::System.CommandLine;
    using global::System.CommandLine.Invocation;

#pragma warning disable 1591
#if NET7_0_OR_GREATER
#pragma warning disable 8618
#else
#nullable enable annotations
#endif
    internal static partial class AssemblyCommandParameters_belbezo
    {
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_EgressRoutes_StreamEgressRouteCreateOrUpdateServiceBusCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                var symbols = new global::System.CommandLine.Symbol[12/* StreamGroupName, StreamName, EgressRouteName, DisablePayloadEmbedding, EgressSinkName, Input, IsEnabled, Filter, WithoutFilter, PartitionCount, InstanceLabel, Workspace */];
                {
                    var name = /* "stream-group-name" */ "stream-group-name";
                    var description = /* "Stream Group name" */ "Stream Group name";
                    var symbol = argumentParsers?.TryGet<string>(out var parser) == true
                        ? new global::System.CommandLine.Argument<string>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                        : new global::System.CommandLine.Argument<string>(name, description);
                    symbol.HelpName = "string";
                    {
                        var arity = symbol.Arity;
                        arity = new(arity.MinimumNumberOfValues != 0 ? arity.MinimumNumberOfValues : 1, arity.MaximumNumberOfValues);
                        symbol.Arity = arity;
                    }
                    symbols[0] = /* StreamGroupName */ symbol;
                    command.Add(symbol);
                }
                {
                    var name = /* "stream-name" */ "stream-name";
                    var description = /* "Stream name" */ "Stream name";
                    var symbol = argumentParsers?.TryGet<string>(out var parser) == true
                        ? new global::System.CommandLine.Argument<string>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                        : new global::System.CommandLine.Argument<string>(name, description);
                    symbol.HelpName = "string";
                    {
                        var arity = symbol.Arity;
                        arity = new(arity.MinimumNumberOfValues != 0 ? arity.MinimumNumberOfValues : 1, arity.MaximumNumberOfValues);
                        symbol.Arity = arity;
                    }
                    symbols[1] = /* StreamName */ symbol;
                    command.Add(symbol);
                }
                {
                    var name = /* "egress-route-name" */ "egress-route-name";
                    var description = /* "Egress Route name" */ "Egress Route name";
                    var symbol = argumentParsers?.TryGet<string>(out var parser) == true
                        ? new global::System.CommandLine.Argument<string>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                        : new global::System.CommandLine.Argument<string>(name, description);
                    symbol.HelpName = "string";
                    {
                        var arity = symbol.Arity;
                        arity = new(arity.MinimumNumberOfValues != 0 ? arity.MinimumNumberOfValues : 1, arity.MaximumNumberOfValues);
                        symbol.Arity = arity;
                    }
                    symbols[2] = /* EgressRouteName */ symbol;
                    command.Add(symbol);
                }
                {
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(/* "--disable-payload-embedding" */ "--disable-payload-embedding", /* "If set, the payload of messages routed to the Service Bus will never be embedded, even if it would fit. Instead, the payload will be always sent in the a form of a link to a blob within stream storage. Thanks to that, the volume of data sent through the Service Bus can be significantly reduced." */ "If set, the payload of messages routed to the Service Bus will never be embedded, even if it would fit. Instead, the payload will be always sent in the a form of a link to a blob within stream storage. Thanks to that, the volume of data sent through the Service Bus can be significantly reduced.", /* [] */ null);
                    if (optionFilter?.Invoke(info) is not false)
                    {
                        var name = info.Name;
                        var description = info.Description;
                        var symbol = argumentParsers?.TryGet<bool?>(out var parser) == true
                            ? new global::System.CommandLine.Option<bool?>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                            : new global::System.CommandLine.Option<bool?>(name, description)
                            ;
                        symbol.AllowMultipleArgumentsPerToken = false;
                        symbols[3] = /* DisablePayloadEmbedding */ symbol;
                        symbol.AddAlias("-x");
                        command.Add(symbol);
                    }
                }
                {
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(/* "--egress-sink-name" */ "--egress-sink-name", /* "Egress Sink name. (Must be provided for a new Egress Route.)" */ "Egress Sink name. (Must be provided for a new Egress Route.)", /* [] */ null);
                    if (optionFilter?.Invoke(info) is not false)
                    {
                        var name = info.Name;
                        var description = info.Description;
                        var symbol = argumentParsers?.TryGet<string?>(out var parser) == true
                            ? new global::System.CommandLine.Option<string?>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                            : new global::System.CommandLine.Option<string?>(name, description)
                            ;
                        symbol.ArgumentHelpName = "string";
                        symbol.AllowMultipleArgumentsPerToken = false;
                        symbols[4] = /* EgressSinkName */ symbol;
                        symbol.AddAlias("-k");
                        command.Add(symbol);
                    }
                }
                {
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(/* "--notification-input" */ "--notification-input", /* "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. " */ "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ", /* [] */ null);
                    if (optionFilter?.Invoke(info) is not false)
                    {
                        var name = info.Name;
                        var description = info.Description;
                        var symbol = argumentParsers?.TryGet<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(out var parser) == true
                            ? new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                            : new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(name, description)
                            ;
                        symbol.FromAmong("Messages", "BatchCompletions", "Raw");
                        symbol.ArgumentHelpName = "Messages|BatchCompletions|Raw";
                        symbol.AllowMultipleArgumentsPerToken = false;
                        symbols[5] = /* Input */ symbol;
                        symbol.AddAlias("-t");
                        command.Add(symbol);
                    }
                }
                {
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(/* "--is-enabled" */ "--is-enabled", /* "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option '--is-enabled false'." */ "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option '--is-enabled false'.", /* [] */ null);
                    if (optionFilter?.Invoke(info) is not false)
                    {
                        var name = info.Name;
                        var description = info.Description;
                        var symbol = argumentParsers?.TryGet<bool?>(out var parser) == true
                            ? new global::System.CommandLine.Option<bool?>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                            : new global::System.CommandLine.Option<bool?>(name, description)
                            ;
                        symbol.AllowMultipleArgumentsPerToken = false;
                        symbols[6] = /* IsEnabled */ symbol;
                        symbol.AddAlias("-e");
                        command.Add(symbol);
                    }
                }
                {
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(/* "--with-filter" */ "--with-filter", /* "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition 'starts_with(metadata.deviceId, 'test_') OR metadata.deviceId = 'my_awesome_device'', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like 'test_device_1', 'my_awesome_device' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option '--without-filter'." */ "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition \'starts_with(metadata.deviceId, \'test_\') OR metadata.deviceId = \'my_awesome_device\'\', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like \'test_device_1\', \'my_awesome_device\' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option \'--without-filter\'.", /* [] */ null);
                    if (optionFilter?.Invoke(info) is not false)
                    {
                        var name = info.Name;
                        var description = info.Description;
                        var symbol = argumentParsers?.TryGet<string?>(out var parser) == true
                            ? new global::System.CommandLine.Option<string?>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                            : new global::System.CommandLine.Option<string?>(name, description)
                            ;
                        symbol.ArgumentHelpName = "string";
                        symbol.AllowMultipleArgumentsPerToken = false;
                        symbols[7] = /* Filter */ symbol;
                        symbol.AddAlias("-f");
                        command.Add(symbol);
                    }
                }
                {
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(/* "--without-filter" */ "--without-filter", /* "Do not use filtering." */ "Do not use filtering.", /* [] */ null);
                    if (optionFilter?.Invoke(info) is not false)
                    {
                        var name = info.Name;
                        var description = info.Description;
                        var symbol = argumentParsers?.TryGet<bool?>(out var parser) == true
                            ? new global::System.CommandLine.Option<bool?>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                            : new global::System.CommandLine.Option<bool?>(name, description)
                            ;
                        symbol.AllowMultipleArgumentsPerToken = false;
                        symbols[8] = /* WithoutFilter */ symbol;
                        symbol.AddAlias("--without-f");
                        command.Add(symbol);
                    }
                }
                {
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(/* "--partition-count" */ "--partition-count", /* "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged." */ "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.", /* [] */ null);
                    if (optionFilter?.Invoke(info) is not false)
                    {
                        var name = info.Name;
                        var description = info.Description;
                        var symbol = argumentParsers?.TryGet<int?>(out var parser) == true
                            ? new global::System.CommandLine.Option<int?>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                            : new global::System.CommandLine.Option<int?>(name, description)
                            ;
                        symbol.ArgumentHelpName = "integer";
                        symbol.AllowMultipleArgumentsPerToken = false;
                        symbols[9] = /* PartitionCount */ symbol;
                        command.Add(symbol);
                    }
                }
                {
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(/* "--instance-label" */ "--instance-label", /* "Label for IoT Platform instance" */ "Label for IoT Platform instance", /* [] */ null);
                    if (optionFilter?.Invoke(info) is not false)
                    {
                        var name = info.Name;
                        var description = info.Description;
                        var symbol = argumentParsers?.TryGet<string?>(out var parser) == true
                            ? new global::System.CommandLine.Option<string?>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                            : new global::System.CommandLine.Option<string?>(name, description)
                            ;
                        symbol.ArgumentHelpName = "string";
                        symbol.AllowMultipleArgumentsPerToken = false;
                        symbols[10] = /* InstanceLabel */ symbol;
                        symbol.AddAlias("-i");
                        command.Add(symbol);
                    }
                }
                {
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(/* "--workspace" */ "--workspace", /* "Workspace ID / Name" */ "Workspace ID / Name", /* [] */ null);
                    if (optionFilter?.Invoke(info) is not false)
                    {
                        var name = info.Name;
                        var description = info.Description;
                        var symbol = argumentParsers?.TryGet<string?>(out var parser) == true
                            ? new global::System.CommandLine.Option<string?>(name, parser!.ParseArgumentAdapted, isDefault: false, description)
                            : new global::System.CommandLine.Option<string?>(name, description)
                            ;
                        symbol.ArgumentHelpName = "string";
                        symbol.AllowMultipleArgumentsPerToken = false;
                        symbols[11] = /* Workspace */ symbol;
                        symbol.AddAlias("-w");
                        command.Add(symbol);
                    }
                }
                return symbols;
            }

            public static Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateServiceBusCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateServiceBusCommand.Parameters()
                {
                    StreamGroupName = AssemblyCommandParameters_belbezo.GetValueForArgument<string>(0, /* "StreamGroupName" */ "StreamGroupName", parseResult, symbols),
                    StreamName = AssemblyCommandParameters_belbezo.GetValueForArgument<string>(1, /* "StreamName" */ "StreamName", parseResult, symbols),
                    EgressRouteName = AssemblyCommandParameters_belbezo.GetValueForArgument<string>(2, /* "EgressRouteName" */ "EgressRouteName", parseResult, symbols),
                    DisablePayloadEmbedding = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<bool?>(3, /* "DisablePayloadEmbedding" */ "DisablePayloadEmbedding", parseResult, symbols),
                    EgressSinkName = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(4, /* "EgressSinkName" */ "EgressSinkName", parseResult, symbols),
                    Input = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(5, /* "Input" */ "Input", parseResult, symbols),
                    IsEnabled = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<bool?>(6, /* "IsEnabled" */ "IsEnabled", parseResult, symbols),
                    Filter = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(7, /* "Filter" */ "Filter", parseResult, symbols),
                    WithoutFilter = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<bool?>(8, /* "WithoutFilter" */ "WithoutFilter", parseResult, symbols),
                    PartitionCount = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<int?>(9, /* "PartitionCount" */ "PartitionCount", parseResult, symbols),
                    InstanceLabel = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(10, /* "InstanceLabel" */ "InstanceLabel", parseResult, symbols),
                    Workspace = AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(11, /* "Workspace" */ "Workspace", parseResult, symbols),
                };
            }
        }
    }
}
#pragma warning restore 1591
