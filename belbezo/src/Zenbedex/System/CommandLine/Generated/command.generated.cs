#pragma warning disable

#nullable enable

#nullable disable

namespace Zenbedex.System.CommandLine.Generated
{
    internal static partial class AssemblyCommandParameters_belbezo
    {
        /// <summary>
        /// Holds two static methods that share one symbol layout; the class keeps no fields, so all
        /// state between them passes through the Symbol array that RegisterSymbols returns and
        /// CreateParameters receives.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_EgressRoutes_StreamEgressRouteCreateOrUpdateOtelCommand_Parameters
        {
            
            /// <summary>
            /// Creates every argument and option, adds it to command and returns the array indexed
            /// 0 to 13. When argumentParsers is null, every value uses the library's default
            /// conversion; when optionFilter is null, all eleven options are added.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Size 14: slots 0 to 2 hold the positional arguments and slots 3 to 13 the
                // options. A slot whose option is rejected by optionFilter is never assigned and
                // stays null, so filtering does not shift the indexes of the remaining symbols.
                var symbols = new global::System.CommandLine.Symbol[14];
                // Declared before the branch so that both branches can assign them and the shared
                // steps after the branch can use them.
                string argName;
                global::System.CommandLine.Argument<string> arg;
                // The null-conditional call yields null when argumentParsers is null, and
                // comparing with true treats that null the same as a false result, so the
                // default-parser branch runs in both cases.
                if (argumentParsers?.TryGet<string>(out var argumentParser_0) == true)
                {
                    argName = "stream-group-name";
                    var argDescription = "Stream Group name";
                    // With a registered string parser, token conversion goes through its
                    // ParseArgumentAdapted delegate; isDefault false tells the library the
                    // delegate parses supplied tokens rather than producing a default when the
                    // argument is absent.
                    arg = new global::System.CommandLine.Argument<string>(name: argName, parse: argumentParser_0.ParseArgumentAdapted, isDefault: false, description: argDescription);
                }
                else
                {
                    argName = "stream-group-name";
                    var argDescription = "Stream Group name";
                    // Without a custom parser the library converts the token itself, which for a
                    // string target is the token text.
                    arg = new global::System.CommandLine.Argument<string>(name: argName, description: argDescription);
                }

                // Sets the placeholder shown for this argument in help output to the type label
                // instead of the argument name.
                arg.HelpName = "string";
                // Raises a minimum of zero to one so the argument cannot be left out, while
                // keeping the library's maximum. For example, an arity of 0..1 becomes 1..1, and
                // an arity of 1..1 stays as it is.
                var arg_Arity_MinValues = arg.Arity.MinimumNumberOfValues == 0 ? 1 : arg.Arity.MinimumNumberOfValues;
                var arg_Arity_MaxValues = arg.Arity.MaximumNumberOfValues;
                // The adjusted bounds take effect only through this assignment of a new
                // ArgumentArity; the two values read above are used nowhere else.
                arg.Arity = new global::System.CommandLine.ArgumentArity(arg_Arity_MinValues, arg_Arity_MaxValues);
                // Index 0 must stay in step with the first GetValueForArgument call in
                // CreateParameters, which reads StreamGroupName from this slot.
                symbols[0] = arg;
                // The order of these Add calls also fixes the positional order on the command
                // line: stream group name first, then stream name, then egress route name.
                command.Add(arg);
                string arg_0_Name;
                global::System.CommandLine.Argument<string> arg_0;
                // The parser lookup is repeated for each symbol, so when a string parser is
                // registered, every string argument and string option receives it.
                if (argumentParsers?.TryGet<string>(out var argumentParser_0_0) == true)
                {
                    arg_0_Name = "stream-name";
                    var argDescription = "Stream name";
                    arg_0 = new global::System.CommandLine.Argument<string>(name: arg_0_Name, parse: argumentParser_0_0.ParseArgumentAdapted, isDefault: false, description: argDescription);
                }
                else
                {
                    arg_0_Name = "stream-name";
                    var argDescription = "Stream name";
                    arg_0 = new global::System.CommandLine.Argument<string>(name: arg_0_Name, description: argDescription);
                }

                arg_0.HelpName = "string";
                // The same minimum-of-one rule makes the stream name required as well.
                var arg_0_Arity_MinValues = arg_0.Arity.MinimumNumberOfValues == 0 ? 1 : arg_0.Arity.MinimumNumberOfValues;
                var arg_0_Arity_MaxValues = arg_0.Arity.MaximumNumberOfValues;
                arg_0.Arity = new global::System.CommandLine.ArgumentArity(arg_0_Arity_MinValues, arg_0_Arity_MaxValues);
                // Slot 1 feeds StreamName in CreateParameters.
                symbols[1] = arg_0;
                command.Add(arg_0);
                string arg_1_Name;
                global::System.CommandLine.Argument<string> arg_1;
                if (argumentParsers?.TryGet<string>(out var argumentParser_0_0_1) == true)
                {
                    arg_1_Name = "egress-route-name";
                    var argDescription = "Egress Route name";
                    arg_1 = new global::System.CommandLine.Argument<string>(name: arg_1_Name, parse: argumentParser_0_0_1.ParseArgumentAdapted, isDefault: false, description: argDescription);
                }
                else
                {
                    arg_1_Name = "egress-route-name";
                    var argDescription = "Egress Route name";
                    arg_1 = new global::System.CommandLine.Argument<string>(name: arg_1_Name, description: argDescription);
                }

                arg_1.HelpName = "string";
                // The third and last positional argument is made required in the same way.
                var arg_1_Arity_MinValues = arg_1.Arity.MinimumNumberOfValues == 0 ? 1 : arg_1.Arity.MinimumNumberOfValues;
                var arg_1_Arity_MaxValues = arg_1.Arity.MaximumNumberOfValues;
                arg_1.Arity = new global::System.CommandLine.ArgumentArity(arg_1_Arity_MinValues, arg_1_Arity_MaxValues);
                // Slot 2 feeds EgressRouteName.
                symbols[2] = arg_1;
                command.Add(arg_1);
                string optionName_0;
                // The OptionInfo carries only a name and a description, so optionFilter can decide
                // before any Option object exists. The name and text given here match those of the
                // option built below.
                var optionInfo_0 = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name: "--log-labels", description: "Labels to add to logs. See details in the command description.");
                // A null filter admits every option; otherwise the option is registered only when
                // the filter returns true. A rejected option leaves slot 3 null and is not known
                // to the parser, so --log-labels is then not recognised as an option.
                if (optionFilter is null || optionFilter.Invoke(optionInfo_0))
                {
                    global::System.CommandLine.Option<string[]> opt;
                    bool option_IsRequired;
                    // Options look up a parser for their own value type, here string[], separately
                    // from the string parser lookup used by the arguments.
                    if (argumentParsers?.TryGet<string[]>(out var optionParser_0_0) == true)
                    {
                        option_IsRequired = false;
                        optionName_0 = "--log-labels";
                        var optionDescription_0 = "Labels to add to logs. See details in the command description.";
                        // With a custom string[] parser, that parser receives the option's tokens
                        // and produces the whole array.
                        opt = new global::System.CommandLine.Option<string[]>(name: optionName_0, optionParser_0_0.ParseArgumentAdapted, isDefault: false, description: optionDescription_0);
                    }
                    else
                    {
                        // On the default path, the library converts each value token given to this
                        // option into an element of the string[].
                        opt = new global::System.CommandLine.Option<string[]>(name: "--log-labels", description: "Labels to add to logs. See details in the command description.");
                        option_IsRequired = false;
                    }

                    // option_IsRequired is assigned in both branches above, so it is definitely
                    // set here; it only decides whether IsRequired is switched on.
                    if (option_IsRequired)
                    {
                        opt.IsRequired = true;
                    }

                    // Help shows "string" as the value placeholder even though the option holds an
                    // array of strings.
                    opt.ArgumentHelpName = "string";
                    // With false, each occurrence of the option takes one value, so several labels
                    // are given by repeating the option; for example, --log-labels a --log-labels
                    // b yields two elements.
                    opt.AllowMultipleArgumentsPerToken = false;
                    // Slot 3 feeds LogLabels.
                    symbols[3] = opt;
                    command.Add(opt);
                }
                string optionName_0_0;
                // Metrics labels follow the same steps as log labels: a filter check, a parser
                // lookup keyed on string[], one value per occurrence, and slot 4 for
                // MetricsLabels.
                var optionInfo_0_0 = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name: "--metrics-labels", description: "Labels to add to metrics. See details in the command description.");
                if (optionFilter is null || optionFilter.Invoke(optionInfo_0_0))
                {
                    global::System.CommandLine.Option<string[]> opt_0;
                    bool option_0_IsRequired;
                    if (argumentParsers?.TryGet<string[]>(out var optionParser_0_0_0) == true)
                    {
                        option_0_IsRequired = false;
                        optionName_0_0 = "--metrics-labels";
                        var optionDescription_0_0 = "Labels to add to metrics. See details in the command description.";
                        opt_0 = new global::System.CommandLine.Option<string[]>(name: optionName_0_0, optionParser_0_0_0.ParseArgumentAdapted, isDefault: false, description: optionDescription_0_0);
                    }
                    else
                    {
                        opt_0 = new global::System.CommandLine.Option<string[]>(name: "--metrics-labels", description: "Labels to add to metrics. See details in the command description.");
                        option_0_IsRequired = false;
                    }

                    if (option_0_IsRequired)
                    {
                        opt_0.IsRequired = true;
                    }

                    opt_0.ArgumentHelpName = "string";
                    opt_0.AllowMultipleArgumentsPerToken = false;
                    symbols[4] = opt_0;
                    command.Add(opt_0);
                }
                string optionName_0_0_1;
                // Traces labels repeat that pattern and land in slot 5, which CreateParameters
                // maps to TracesLabels.
                var optionInfo_0_0_1 = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name: "--traces-labels", description: "Labels to add to traces. See details in the command description.");
                if (optionFilter is null || optionFilter.Invoke(optionInfo_0_0_1))
                {
                    global::System.CommandLine.Option<string[]> opt_0_0;
                    bool option_0_0_IsRequired;
                    if (argumentParsers?.TryGet<string[]>(out var optionParser_0_0_0_0) == true)
                    {
                        option_0_0_IsRequired = false;
                        optionName_0_0_1 = "--traces-labels";
                        var optionDescription_0_0_1 = "Labels to add to traces. See details in the command description.";
                        opt_0_0 = new global::System.CommandLine.Option<string[]>(name: optionName_0_0_1, optionParser_0_0_0_0.ParseArgumentAdapted, isDefault: false, description: optionDescription_0_0_1);
                    }
                    else
                    {
                        opt_0_0 = new global::System.CommandLine.Option<string[]>(name: "--traces-labels", description: "Labels to add to traces. See details in the command description.");
                        option_0_0_IsRequired = false;
                    }

                    if (option_0_0_IsRequired)
                    {
                        opt_0_0.IsRequired = true;
                    }

                    opt_0_0.ArgumentHelpName = "string";
                    opt_0_0.AllowMultipleArgumentsPerToken = false;
                    symbols[5] = opt_0_0;
                    command.Add(opt_0_0);
                }
                string optionName_0_1;
                // IsRequired is not switched on for the sink name, so the parser accepts a command
                // line that omits it.
                var optionInfo_0_1 = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name: "--egress-sink-name", description: "Egress Sink name. (Must be provided for a new Egress Route.)");
                if (optionFilter is null || optionFilter.Invoke(optionInfo_0_1))
                {
                    global::System.CommandLine.Option<string> opt_1;
                    bool option_1_IsRequired;
                    if (argumentParsers?.TryGet<string>(out var optionParser_1_0) == true)
                    {
                        option_1_IsRequired = false;
                        optionName_0_1 = "--egress-sink-name";
                        var optionDescription_0_1 = "Egress Sink name. (Must be provided for a new Egress Route.)";
                        opt_1 = new global::System.CommandLine.Option<string>(name: optionName_0_1, optionParser_1_0.ParseArgumentAdapted, isDefault: false, description: optionDescription_0_1);
                    }
                    else
                    {
                        opt_1 = new global::System.CommandLine.Option<string>(name: "--egress-sink-name", description: "Egress Sink name. (Must be provided for a new Egress Route.)");
                        option_1_IsRequired = false;
                    }

                    if (option_1_IsRequired)
                    {
                        opt_1.IsRequired = true;
                    }

                    opt_1.ArgumentHelpName = "string";
                    opt_1.AllowMultipleArgumentsPerToken = false;
                    // -k is a second name for the same option; both spellings fill slot 6, read
                    // into EgressSinkName.
                    opt_1.AddAlias("-k");
                    symbols[6] = opt_1;
                    command.Add(opt_1);
                }
                string optionName_0_2;
                // The option's type is a nullable enum, so an omitted option reads back as null
                // rather than as one of the enum's values.
                var optionInfo_0_2 = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name: "--notification-input", description: "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ");
                if (optionFilter is null || optionFilter.Invoke(optionInfo_0_2))
                {
                    global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?> opt_2;
                    bool option_2_IsRequired;
                    if (argumentParsers?.TryGet<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(out var optionParser_2_0) == true)
                    {
                        option_2_IsRequired = false;
                        optionName_0_2 = "--notification-input";
                        var optionDescription_0_2 = "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ";
                        opt_2 = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(name: optionName_0_2, optionParser_2_0.ParseArgumentAdapted, isDefault: false, description: optionDescription_0_2);
                    }
                    else
                    {
                        opt_2 = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(name: "--notification-input", description: "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ");
                        option_2_IsRequired = false;
                    }

                    if (option_2_IsRequired)
                    {
                        opt_2.IsRequired = true;
                    }

                    // FromAmong limits accepted tokens to these three names; any other token is
                    // reported as a parse error. An accepted token is then converted to
                    // EgressRouteInput by whichever parser was chosen above.
                    global::System.CommandLine.OptionExtensions.FromAmong(opt_2, "Messages", "BatchCompletions", "Raw");
                    // Help lists the allowed values in place of a type label, matching the
                    // FromAmong set.
                    opt_2.ArgumentHelpName = "Messages|BatchCompletions|Raw";
                    opt_2.AllowMultipleArgumentsPerToken = false;
                    opt_2.AddAlias("-t");
                    symbols[7] = opt_2;
                    command.Add(opt_2);
                }
                string optionName_0_3;
                // A nullable bool lets three states reach Parameters: true, false, or null when
                // the option is omitted.
                var optionInfo_0_3 = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name: "--is-enabled", description: "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option '--is-enabled false'.");
                if (optionFilter is null || optionFilter.Invoke(optionInfo_0_3))
                {
                    global::System.CommandLine.Option<bool?> opt_3;
                    bool option_3_IsRequired;
                    if (argumentParsers?.TryGet<bool?>(out var optionParser_3_0) == true)
                    {
                        option_3_IsRequired = false;
                        optionName_0_3 = "--is-enabled";
                        var optionDescription_0_3 = "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option '--is-enabled false'.";
                        opt_3 = new global::System.CommandLine.Option<bool?>(name: optionName_0_3, optionParser_3_0.ParseArgumentAdapted, isDefault: false, description: optionDescription_0_3);
                    }
                    else
                    {
                        opt_3 = new global::System.CommandLine.Option<bool?>(name: "--is-enabled", description: "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option '--is-enabled false'.");
                        option_3_IsRequired = false;
                    }

                    if (option_3_IsRequired)
                    {
                        opt_3.IsRequired = true;
                    }

                    // No ArgumentHelpName is set for the bool? options, so help falls back to the
                    // library's own placeholder for them.
                    opt_3.AllowMultipleArgumentsPerToken = false;
                    opt_3.AddAlias("-e");
                    // Slot 8 feeds IsEnabled; -e is the short alias.
                    symbols[8] = opt_3;
                    command.Add(opt_3);
                }
                string optionName_0_4;
                // The filter condition is kept as one string; this method does not parse or check
                // its syntax.
                var optionInfo_0_4 = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name: "--with-filter", description: "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition 'starts_with(metadata.deviceId, 'test_') OR metadata.deviceId = 'my_awesome_device'', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like 'test_device_1', 'my_awesome_device' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option '--without-filter'.");
                if (optionFilter is null || optionFilter.Invoke(optionInfo_0_4))
                {
                    global::System.CommandLine.Option<string> opt_4;
                    bool option_4_IsRequired;
                    if (argumentParsers?.TryGet<string>(out var optionParser_4_0) == true)
                    {
                        option_4_IsRequired = false;
                        optionName_0_4 = "--with-filter";
                        var optionDescription_0_4 = "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition 'starts_with(metadata.deviceId, 'test_') OR metadata.deviceId = 'my_awesome_device'', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like 'test_device_1', 'my_awesome_device' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option '--without-filter'.";
                        opt_4 = new global::System.CommandLine.Option<string>(name: optionName_0_4, optionParser_4_0.ParseArgumentAdapted, isDefault: false, description: optionDescription_0_4);
                    }
                    else
                    {
                        opt_4 = new global::System.CommandLine.Option<string>(name: "--with-filter", description: "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition 'starts_with(metadata.deviceId, 'test_') OR metadata.deviceId = 'my_awesome_device'', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like 'test_device_1', 'my_awesome_device' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option '--without-filter'.");
                        option_4_IsRequired = false;
                    }

                    if (option_4_IsRequired)
                    {
                        opt_4.IsRequired = true;
                    }

                    opt_4.ArgumentHelpName = "string";
                    opt_4.AllowMultipleArgumentsPerToken = false;
                    // -f is the short alias. Slot 9 feeds the Parameters property named Filter,
                    // not a property named after the option.
                    opt_4.AddAlias("-f");
                    symbols[9] = opt_4;
                    command.Add(opt_4);
                }
                string optionName_0_5;
                // --without-filter and --with-filter are separate options with separate slots, 10
                // and 9. This method does not stop both from being given in the same command line.
                var optionInfo_0_5 = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name: "--without-filter", description: "Do not use filtering.");
                if (optionFilter is null || optionFilter.Invoke(optionInfo_0_5))
                {
                    global::System.CommandLine.Option<bool?> opt_5;
                    bool option_5_IsRequired;
                    if (argumentParsers?.TryGet<bool?>(out var optionParser_5_0) == true)
                    {
                        option_5_IsRequired = false;
                        optionName_0_5 = "--without-filter";
                        var optionDescription_0_5 = "Do not use filtering.";
                        opt_5 = new global::System.CommandLine.Option<bool?>(name: optionName_0_5, optionParser_5_0.ParseArgumentAdapted, isDefault: false, description: optionDescription_0_5);
                    }
                    else
                    {
                        opt_5 = new global::System.CommandLine.Option<bool?>(name: "--without-filter", description: "Do not use filtering.");
                        option_5_IsRequired = false;
                    }

                    if (option_5_IsRequired)
                    {
                        opt_5.IsRequired = true;
                    }

                    opt_5.AllowMultipleArgumentsPerToken = false;
                    // --without-f is a shorter long-form alias; either spelling fills slot 10,
                    // which CreateParameters reads into WithoutFilter.
                    opt_5.AddAlias("--without-f");
                    symbols[10] = opt_5;
                    command.Add(opt_5);
                }
                string optionName_0_6;
                // int? keeps an omitted count as null; a supplied value reaches Parameters as
                // parsed, and no range check on it is made in this method.
                var optionInfo_0_6 = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name: "--partition-count", description: "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.");
                if (optionFilter is null || optionFilter.Invoke(optionInfo_0_6))
                {
                    global::System.CommandLine.Option<int?> opt_6;
                    bool option_6_IsRequired;
                    if (argumentParsers?.TryGet<int?>(out var optionParser_6_0) == true)
                    {
                        option_6_IsRequired = false;
                        optionName_0_6 = "--partition-count";
                        var optionDescription_0_6 = "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.";
                        opt_6 = new global::System.CommandLine.Option<int?>(name: optionName_0_6, optionParser_6_0.ParseArgumentAdapted, isDefault: false, description: optionDescription_0_6);
                    }
                    else
                    {
                        opt_6 = new global::System.CommandLine.Option<int?>(name: "--partition-count", description: "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.");
                        option_6_IsRequired = false;
                    }

                    if (option_6_IsRequired)
                    {
                        opt_6.IsRequired = true;
                    }

                    // Help shows "integer" as the placeholder for the count; slot 11 feeds
                    // PartitionCount.
                    opt_6.ArgumentHelpName = "integer";
                    opt_6.AllowMultipleArgumentsPerToken = false;
                    symbols[11] = opt_6;
                    command.Add(opt_6);
                }
                string optionName_0_7;
                // Slot 12 feeds InstanceLabel, and -i is the short alias for this option.
                var optionInfo_0_7 = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name: "--instance-label", description: "Label for IoT Platform instance");
                if (optionFilter is null || optionFilter.Invoke(optionInfo_0_7))
                {
                    global::System.CommandLine.Option<string> opt_7;
                    bool option_7_IsRequired;
                    if (argumentParsers?.TryGet<string>(out var optionParser_7_0) == true)
                    {
                        option_7_IsRequired = false;
                        optionName_0_7 = "--instance-label";
                        var optionDescription_0_7 = "Label for IoT Platform instance";
                        opt_7 = new global::System.CommandLine.Option<string>(name: optionName_0_7, optionParser_7_0.ParseArgumentAdapted, isDefault: false, description: optionDescription_0_7);
                    }
                    else
                    {
                        opt_7 = new global::System.CommandLine.Option<string>(name: "--instance-label", description: "Label for IoT Platform instance");
                        option_7_IsRequired = false;
                    }

                    if (option_7_IsRequired)
                    {
                        opt_7.IsRequired = true;
                    }

                    opt_7.ArgumentHelpName = "string";
                    opt_7.AllowMultipleArgumentsPerToken = false;
                    opt_7.AddAlias("-i");
                    symbols[12] = opt_7;
                    command.Add(opt_7);
                }
                // Last option: slot 13 feeds Workspace, and -w is its short alias.
                var optionInfo_0_8 = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name: "--workspace", description: "Workspace ID / Name");
                if (optionFilter is null || optionFilter.Invoke(optionInfo_0_8))
                {
                    string optionName_0_8;
                    global::System.CommandLine.Option<string> opt_8;
                    bool option_8_IsRequired;
                    if (argumentParsers?.TryGet<string>(out var optionParser_8_0) == true)
                    {
                        option_8_IsRequired = false;
                        optionName_0_8 = "--workspace";
                        var optionDescription_0_8 = "Workspace ID / Name";
                        opt_8 = new global::System.CommandLine.Option<string>(name: optionName_0_8, optionParser_8_0.ParseArgumentAdapted, isDefault: false, description: optionDescription_0_8);
                    }
                    else
                    {
                        opt_8 = new global::System.CommandLine.Option<string>(name: "--workspace", description: "Workspace ID / Name");
                        option_8_IsRequired = false;
                    }

                    if (option_8_IsRequired)
                    {
                        opt_8.IsRequired = true;
                    }

                    opt_8.ArgumentHelpName = "string";
                    opt_8.AllowMultipleArgumentsPerToken = false;
                    opt_8.AddAlias("-w");
                    // If this option is filtered out, slot 13 stays null like any other rejected
                    // option's slot.
                    symbols[13] = opt_8;
                    command.Add(opt_8);
                }
                // The returned array is the only link to CreateParameters, so the caller must keep
                // it and pass it back when the command is invoked.
                return symbols;
            }

            /// <summary>
            /// Builds the Parameters object for one invocation by reading each value from the parse
            /// result through the symbol at a given index. The target property's name is passed
            /// alongside each index using nameof.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                
                // Both helper calls below read from this single ParseResult, which holds the
                // tokens already matched against the symbols registered earlier.
                var parseResult = context.BindingContext.ParseResult;
                // The initializer fills all fourteen properties in slot order. The order of
                // properties does not matter, but each index must match the slot RegisterSymbols
                // used; for example, index 9 holds --with-filter and so feeds Filter.
                return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters
                {
                    // Positional values use GetValueForArgument with string targets. Options use
                    // GetValueForOptionNullable with nullable targets, since any option may be
                    // missing from the command line.
                    StreamGroupName = GetValueForArgument<string>(0, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.StreamGroupName), parseResult, symbols),
                    StreamName = GetValueForArgument<string>(1, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.StreamName), parseResult, symbols),
                    EgressRouteName = GetValueForArgument<string>(2, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.EgressRouteName), parseResult, symbols),
                    LogLabels = GetValueForOptionNullable<string[]?>(3, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.LogLabels), parseResult, symbols),
                    MetricsLabels = GetValueForOptionNullable<string[]?>(4, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.MetricsLabels), parseResult, symbols),
                    TracesLabels = GetValueForOptionNullable<string[]?>(5, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.TracesLabels), parseResult, symbols),
                    EgressSinkName = GetValueForOptionNullable<string?>(6, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.EgressSinkName), parseResult, symbols),
                    Input = GetValueForOptionNullable<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput?>(7, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.Input), parseResult, symbols),
                    IsEnabled = GetValueForOptionNullable<bool?>(8, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.IsEnabled), parseResult, symbols),
                    Filter = GetValueForOptionNullable<string?>(9, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.Filter), parseResult, symbols),
                    WithoutFilter = GetValueForOptionNullable<bool?>(10, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.WithoutFilter), parseResult, symbols),
                    PartitionCount = GetValueForOptionNullable<int?>(11, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.PartitionCount), parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string?>(12, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.InstanceLabel), parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string?>(13, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateOtelCommand.Parameters.Workspace), parseResult, symbols),
                };
            }
        }
    }
}
