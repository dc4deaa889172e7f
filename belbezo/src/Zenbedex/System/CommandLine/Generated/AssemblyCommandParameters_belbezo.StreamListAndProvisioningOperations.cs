/*
 * Defines, for one stream-list command and three provisioning-operation commands, a pair of static
 * routines each: one builds System.CommandLine arguments and options on a given command, and one
 * reads the parsed values back into that command's Parameters object. RegisterSymbols runs first.
 * It creates each symbol, attaches it to the command and stores it in an array at a fixed slot.
 * CreateParameters later receives that same array and pulls each value by the same slot number
 * through helper methods on the enclosing partial class. Those slot numbers are the only link
 * between the two routines, so they must stay in step. Warnings are switched off for the whole
 * file and restored after the last line.
 */
#pragma warning disable
namespace Zenbedex.System.CommandLine.Generated
{
    internal static partial class AssemblyCommandParameters_belbezo
    {
        /// <summary>
        /// Binds the stream-list command's inputs: a positional stream group name in slot 0, then
        /// the optional instance label in slot 1 and the optional workspace in slot 2.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_StreamListCommand_Parameters
        {
            /// <summary>
            /// Creates the three symbols in slot order and adds each to the command as it is made;
            /// the caller keeps the returned array and passes it to CreateParameters. An option
            /// rejected by optionFilter is never created, so its slot stays null, while the
            /// positional argument is not passed through the filter and is always added.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // The size equals the count of parameter blocks below; adding a parameter means
                // raising this number and giving the new block its own slot index.
                var symbols = new global::System.CommandLine.Symbol[3];
                {
                    // For a positional argument the name shows up in help and error text; the
                    // value itself is matched by position on the command line, not by this name.
                    string name = "stream-group-name";
                    string description = "Stream Group name";
                    global::System.CommandLine.Argument<string> argument;
                    // A parser registered for string replaces the library's own conversion;
                    // isDefault false tells System.CommandLine to use the delegate to parse tokens
                    // rather than to produce a default value.
                    if (argumentParsers != null && argumentParsers.TryGet<string>(out var parser))
                    {
                        argument = new global::System.CommandLine.Argument<string>(name, parser.ParseArgumentAdapted, isDefault: false, description: description);
                    }
                    else
                    {
                        // With no registered parser, System.CommandLine does the string conversion
                        // itself.
                        argument = new global::System.CommandLine.Argument<string>(name, description);
                    }
                    // HelpName only changes the placeholder shown in help output; parsing is
                    // unaffected.
                    argument.HelpName = "string";
                    // The current minimum and maximum are read so that only the minimum is changed
                    // on the next line.
                    int argument_arity_min = argument.Arity.MinimumNumberOfValues;
                    int argument_arity_max = argument.Arity.MaximumNumberOfValues;
                    // Raises a minimum of zero to one while keeping the maximum, so the stream
                    // group name cannot be left out: an arity of 0..1 becomes 1..1, while a
                    // minimum already at 1 passes through unchanged.
                    argument.Arity = new global::System.CommandLine.ArgumentArity(argument_arity_min != 0 ? argument_arity_min : 1, argument_arity_max);
                    // Slot 0 must match the index 0 that CreateParameters reads through
                    // GetValueForArgument.
                    symbols[0] = argument;
                    command.Add(argument);
                }
                {
                    string[]? aliases = null;
                    // The OptionInfo built here, with a null aliases value, is what optionFilter
                    // inspects; the short alias -i is added later and is not part of it, so a
                    // filter that decides by aliases sees none.
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance", aliases);
                    // A null filter admits every option; otherwise a rejected option is skipped
                    // entirely, leaving symbols[1] null and nothing added to the command.
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<string?> option;
                        // Same parser choice as for the argument: a parser found for string? is
                        // used, otherwise the library's conversion applies.
                        if (argumentParsers != null && argumentParsers.TryGet<string?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, info.Description);
                        }
                        // Placeholder text shown in help only.
                        option.ArgumentHelpName = "string";
                        // With this false, in "-i a b" only "a" is taken as the option's value and
                        // "b" is left for other symbols.
                        option.AllowMultipleArgumentsPerToken = false;
                        // The short form is attached directly to the option, so -i and
                        // --instance-label are both accepted once the option exists.
                        option.AddAlias("-i");
                        // Slot 1 must match the index used for InstanceLabel in CreateParameters.
                        symbols[1] = option;
                        command.Add(option);
                    }
                }
                {
                    string[]? aliases = null;
                    // Same pattern as the instance label block, for the workspace option with
                    // short alias -w in slot 2.
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers != null && argumentParsers.TryGet<string?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        symbols[2] = option;
                        command.Add(option);
                    }
                }
                // The returned array may hold nulls for options the filter dropped.
                return symbols;
            }
            
            /// <summary>
            /// Builds the command's Parameters object from the parse result of the current
            /// invocation, reading each value by the slot where RegisterSymbols stored its symbol.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamListCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                // The parse result comes from the invocation's binding context, so this is only
                // meaningful during command handling, after parsing has run.
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamListCommand.Parameters
                {
                    // Slot 0 goes through the argument reader as string, and slots 1 and 2 go
                    // through the nullable-option reader. This matches one positional argument and
                    // two optional options, and a quoted property name accompanies each index for
                    // the helper.
                    StreamGroupName = Generated.AssemblyCommandParameters_belbezo.GetValueForArgument<string>(0, "StreamGroupName", parseResult, symbols),
                    InstanceLabel = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(1, "InstanceLabel", parseResult, symbols),
                    Workspace = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(2, "Workspace", parseResult, symbols),
                };
            }
        }
        /// <summary>
        /// Binds the approve command's six options, all optional and nullable, in the slot order
        /// verification code, operation ID, device ID, token lifetime, instance label, workspace.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DeviceProvisioning_ProvisioningOperations_ProvisioningOperationApproveCommand_Parameters
        {
            /// <summary>
            /// Creates each option only if optionFilter admits it and adds it to the command at
            /// once, returning the array that CreateParameters indexes.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Six slots, one per option block below, numbered 0 to 5 in the same order
                // CreateParameters reads them.
                var symbols = new global::System.CommandLine.Symbol[6];
                {
                    string[]? aliases = null;
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--verification-code", "Verification Code", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<string?> option;
                        // A string? parser from argumentParsers wins if present; otherwise
                        // System.CommandLine converts the token.
                        if (argumentParsers != null && argumentParsers.TryGet<string?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // The short aliases -c, -p, -d, -l, -i and -w are distinct within this
                        // command, which lets the parser tell the options apart.
                        option.AddAlias("-c");
                        symbols[0] = option;
                        command.Add(option);
                    }
                }
                {
                    string[]? aliases = null;
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--provisioning-operation-id", "Provisioning Operation ID", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        // The nullable Guid? makes the operation ID optional here, unlike the
                        // cancel command below, where the same option name is a required plain
                        // Guid.
                        global::System.CommandLine.Option<global::System.Guid?> option;
                        if (argumentParsers != null && argumentParsers.TryGet<global::System.Guid?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<global::System.Guid?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::System.Guid?>(info.Name, info.Description);
                        }
                        // Help shows Guid as the placeholder; this is display text only.
                        option.ArgumentHelpName = "Guid";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -p names the operation ID in all three provisioning commands in this
                        // file.
                        option.AddAlias("-p");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }
                {
                    string[]? aliases = null;
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--device-id", "Device ID. The device\u2019s identity can be specified/overridden during approval.", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers != null && argumentParsers.TryGet<string?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        // -d is registered only on the approve command.
                        option.AddAlias("-d");
                        symbols[2] = option;
                        command.Add(option);
                    }
                }
                {
                    string[]? aliases = null;
                    // The help text promises forms such as 2d3h30m. Whether a given string is
                    // accepted depends on the converter attached below: a registered TimeSpan?
                    // parser if argumentParsers has one, otherwise the library's built-in TimeSpan
                    // conversion.
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--registration-token-lifetime", "Registration token life time. Kubernetes-style format: <number><unit>, where <number> represents the numerical value of the duration, and <unit> represents the unit of time. Examples: \'1h\' (1 hour) , \'5m\' (5 minutes), \'10s\' (10 seconds), \'2d3h30m\' (2 days, 3 hours and 30 minutes)", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<global::System.TimeSpan?> option;
                        // The lookup is by TimeSpan?, so a parser registered only for plain
                        // TimeSpan would not be found by this call.
                        if (argumentParsers != null && argumentParsers.TryGet<global::System.TimeSpan?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::System.TimeSpan?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "TimeSpan";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-l");
                        // Slot 3 must match the TimeSpan? read for RegistrationTokenLifetime in
                        // CreateParameters.
                        symbols[3] = option;
                        command.Add(option);
                    }
                }
                {
                    string[]? aliases = null;
                    // The instance label and workspace blocks repeat those of the stream command
                    // and differ only in their slot numbers, 4 and 5.
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers != null && argumentParsers.TryGet<string?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        symbols[4] = option;
                        command.Add(option);
                    }
                }
                {
                    string[]? aliases = null;
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers != null && argumentParsers.TryGet<string?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        symbols[5] = option;
                        command.Add(option);
                    }
                }
                // All six slots are filled only when optionFilter is null or admits every option.
                return symbols;
            }
            
            /// <summary>
            /// Reads the six values for the approve command, each through the nullable-option
            /// helper, since none of these options is required.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations.ProvisioningOperationApproveCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations.ProvisioningOperationApproveCommand.Parameters
                {
                    // Each index and type pair must agree with RegisterSymbols: slot 1 is Guid?
                    // and slot 3 is TimeSpan?, and asking for a slot with another type than the
                    // option was built with would not match it.
                    VerificationCode = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(0, "VerificationCode", parseResult, symbols),
                    ProvisioningOperationId = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<global::System.Guid?>(1, "ProvisioningOperationId", parseResult, symbols),
                    DeviceId = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(2, "DeviceId", parseResult, symbols),
                    RegistrationTokenLifetime = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<global::System.TimeSpan?>(3, "RegistrationTokenLifetime", parseResult, symbols),
                    InstanceLabel = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(4, "InstanceLabel", parseResult, symbols),
                    Workspace = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(5, "Workspace", parseResult, symbols),
                };
            }
        }
        /// <summary>
        /// Binds the cancel command: the operation ID as a required plain Guid in slot 0, followed
        /// by the instance label and workspace in slots 1 and 2.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DeviceProvisioning_ProvisioningOperations_ProvisioningOperationCancelCommand_Parameters
        {
            /// <summary>
            /// Same build-and-store flow as the other commands, with three slots; only the first
            /// option is marked required.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                var symbols = new global::System.CommandLine.Symbol[3];
                {
                    string[]? aliases = null;
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--provisioning-operation-id", "Provisioning Operation ID", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        // Plain Guid here, unlike the Guid? used by the approve and get commands.
                        global::System.CommandLine.Option<global::System.Guid> option;
                        if (argumentParsers != null && argumentParsers.TryGet<global::System.Guid>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<global::System.Guid>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::System.Guid>(info.Name, info.Description);
                        }
                        // With IsRequired set, System.CommandLine reports a parse error when
                        // neither --provisioning-operation-id nor -p appears.
                        option.IsRequired = true;
                        option.ArgumentHelpName = "Guid";
                        option.AllowMultipleArgumentsPerToken = false;
                        // The existing arity bounds are read so that only the minimum is adjusted.
                        int option_arity_min = option.Arity.MinimumNumberOfValues;
                        int option_arity_max = option.Arity.MaximumNumberOfValues;
                        // Forces at least one value when the option is present: a zero minimum
                        // becomes 1 and the maximum is kept, so "-p" given with no value fails
                        // parsing instead of binding to nothing.
                        option.Arity = new global::System.CommandLine.ArgumentArity(option_arity_min != 0 ? option_arity_min : 1, option_arity_max);
                        option.AddAlias("-p");
                        symbols[0] = option;
                        command.Add(option);
                    }
                }
                {
                    string[]? aliases = null;
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers != null && argumentParsers.TryGet<string?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }
                {
                    string[]? aliases = null;
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers != null && argumentParsers.TryGet<string?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        symbols[2] = option;
                        command.Add(option);
                    }
                }
                // Slot 0 is null if the filter excluded the required option.
                return symbols;
            }
            
            /// <summary>
            /// Builds the cancel command's Parameters from slots 0 to 2 of the array returned by
            /// RegisterSymbols.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations.ProvisioningOperationCancelCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations.ProvisioningOperationCancelCommand.Parameters
                {
                    // The non-nullable GetValueForOption matches the plain Guid option in slot 0,
                    // while slots 1 and 2 keep the nullable reader.
                    ProvisioningOperationId = Generated.AssemblyCommandParameters_belbezo.GetValueForOption<global::System.Guid>(0, "ProvisioningOperationId", parseResult, symbols),
                    InstanceLabel = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(1, "InstanceLabel", parseResult, symbols),
                    Workspace = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(2, "Workspace", parseResult, symbols),
                };
            }
        }
        /// <summary>
        /// Binds the get command with the approve command's options minus device ID and token
        /// lifetime, so the slots shift: instance label is 2 and workspace is 3 here, not 4 and 5.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DeviceProvisioning_ProvisioningOperations_ProvisioningOperationGetCommand_Parameters
        {
            /// <summary>
            /// Creates up to four options, each subject to optionFilter, and returns them in slot
            /// order.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Four slots, 0 to 3, one per option block below.
                var symbols = new global::System.CommandLine.Symbol[4];
                {
                    string[]? aliases = null;
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--verification-code", "Verification Code", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers != null && argumentParsers.TryGet<string?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-c");
                        symbols[0] = option;
                        command.Add(option);
                    }
                }
                {
                    string[]? aliases = null;
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--provisioning-operation-id", "Provisioning Operation ID", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        // Guid? as in the approve command, so neither the verification code nor
                        // the operation ID is required by this code.
                        global::System.CommandLine.Option<global::System.Guid?> option;
                        if (argumentParsers != null && argumentParsers.TryGet<global::System.Guid?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<global::System.Guid?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<global::System.Guid?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "Guid";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-p");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }
                {
                    string[]? aliases = null;
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers != null && argumentParsers.TryGet<string?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        symbols[2] = option;
                        command.Add(option);
                    }
                }
                {
                    string[]? aliases = null;
                    var info = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name", aliases);
                    if (optionFilter == null || optionFilter(info))
                    {
                        global::System.CommandLine.Option<string?> option;
                        if (argumentParsers != null && argumentParsers.TryGet<string?>(out var parser))
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, parser.ParseArgumentAdapted!, isDefault: false, description: info.Description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string?>(info.Name, info.Description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        symbols[3] = option;
                        command.Add(option);
                    }
                }
                // Any option the filter rejected leaves its slot null in the returned array.
                return symbols;
            }
            
            /// <summary>
            /// Reads the get command's four optional values from the parse result in slot order.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations.ProvisioningOperationGetCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations.ProvisioningOperationGetCommand.Parameters
                {
                    // Indices 0 to 3 match the four blocks of RegisterSymbols above, and changing
                    // one side without the other would bind the wrong option to a property.
                    VerificationCode = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(0, "VerificationCode", parseResult, symbols),
                    ProvisioningOperationId = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<global::System.Guid?>(1, "ProvisioningOperationId", parseResult, symbols),
                    InstanceLabel = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(2, "InstanceLabel", parseResult, symbols),
                    Workspace = Generated.AssemblyCommandParameters_belbezo.GetValueForOptionNullable<string?>(3, "Workspace", parseResult, symbols),
                };
            }
        }
    }
}
#pragma warning restore
