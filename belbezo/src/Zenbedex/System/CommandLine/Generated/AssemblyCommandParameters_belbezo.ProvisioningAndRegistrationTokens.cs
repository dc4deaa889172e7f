/*
 * Declares the command-line options for four provisioning and registration token commands, and
 * turns a parse result back into each command's parameter object. For each command,
 * RegisterSymbols builds System.CommandLine options, lets an optional filter drop any of them,
 * attaches the kept ones to the command and records each in a fixed slot of an array.
 * CreateParameters later reads the parsed values back by those same slot numbers. RegisterSymbols
 * must therefore run first, and the array it returns is the only state linking the two methods.
 * Nullable annotations are enabled so that locals such as the object? default below can be null.
 */
#nullable enable
using global::System.CommandLine;
namespace Zenbedex.System.CommandLine.Generated
{
    internal static partial class AssemblyCommandParameters_belbezo
    {
        /// <summary>
        /// Option set for getting one provisioning token: a required GUID token id in slot 0, an
        /// optional instance label in slot 1 and an optional workspace in slot 2.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DeviceProvisioning_ProvisioningTokens_ProvisioningTokenGetCommand_Parameters
        {
            /// <summary>
            /// Builds the three options, attaches them to the command and returns the array that
            /// CreateParameters indexes. A null optionFilter keeps every option. A filter that
            /// returns false keeps that option off the command and leaves its slot null.
            /// serviceProvider is not read in this method.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers argumentParsers, Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Each option has a fixed index, and the array is not packed. A filtered-out
                // option leaves a null entry, and the other options keep the indices
                // CreateParameters passes.
                var symbols = new global::System.CommandLine.Symbol[3];

                // ProvisioningTokenId
                var optionInfo_ProvisioningTokenId = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--provisioning-token-id", "Provisioning Token ID", null);
                // The filter sees only the OptionInfo (name, description and a null third value),
                // so it can reject an option before any Option object is built.
                if (optionFilter is null || optionFilter(optionInfo_ProvisioningTokenId))
                {
                    // When a Guid parser is registered, its adapted delegate replaces the
                    // library's built-in conversion. isDefault: false means the delegate converts
                    // supplied tokens and is not used to produce a value when the option is
                    // absent. With null argumentParsers, or no Guid entry, the library's own Guid
                    // parsing applies.
                    var option_ProvisioningTokenId = argumentParsers is not null && argumentParsers.TryGet<global::System.Guid>(out var parseArgument_ProvisioningTokenId_global__System_Guid)
                        ? new global::System.CommandLine.Option<global::System.Guid>(optionInfo_ProvisioningTokenId.Name, new global::System.CommandLine.Parsing.ParseArgument<global::System.Guid>(parseArgument_ProvisioningTokenId_global__System_Guid.ParseArgumentAdapted), isDefault: false, optionInfo_ProvisioningTokenId.Description)
                        : new global::System.CommandLine.Option<global::System.Guid>(optionInfo_ProvisioningTokenId.Name, optionInfo_ProvisioningTokenId.Description);
                    {
                        // The parse fails with an error when neither --provisioning-token-id nor
                        // -t is given. That is why CreateParameters reads slot 0 with the
                        // non-nullable getter.
                        option_ProvisioningTokenId.IsRequired = true;
                        // ArgumentHelpName is the placeholder printed after the option name in
                        // help output, here the type name.
                        option_ProvisioningTokenId.ArgumentHelpName = "Guid";
                        // With false, each occurrence of the option consumes exactly one following
                        // token, so later tokens are not absorbed into this option.
                        option_ProvisioningTokenId.AllowMultipleArgumentsPerToken = false;
                        // A required option whose arity allowed zero values could still appear
                        // with no value, so a minimum of 0 is raised to 1. For example, arity
                        // (0,1) becomes (1,1). An arity of (1,1) is kept, because the pattern
                        // binds the existing non-zero minimum and returns it.
                        var minimumNumberOfValues_ProvisioningTokenId = option_ProvisioningTokenId.Arity.MinimumNumberOfValues is var arity_minimum_ProvisioningTokenId and not 0 ? arity_minimum_ProvisioningTokenId : 1;
                        var maximumNumberOfValues_ProvisioningTokenId = option_ProvisioningTokenId.Arity.MaximumNumberOfValues;
                        // ArgumentArity is immutable, so a new value is built from the adjusted
                        // minimum and the unchanged maximum and then assigned back.
                        option_ProvisioningTokenId.Arity = new global::System.CommandLine.ArgumentArity(minimumNumberOfValues_ProvisioningTokenId, maximumNumberOfValues_ProvisioningTokenId);
                        // Short alias for the token id. It is distinct from -i and -w, which share
                        // this command.
                        option_ProvisioningTokenId.AddAlias("-t");
                        // Index 0 here must match the 0 that CreateParameters passes for
                        // ProvisioningTokenId.
                        symbols[0] = option_ProvisioningTokenId;
                        command.Add(option_ProvisioningTokenId);
                    }
                }

                // InstanceLabel
                var optionInfo_InstanceLabel = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance", null);
                // InstanceLabel is optional. It is not marked required and its arity is left as
                // the library sets it.
                if (optionFilter is null || optionFilter(optionInfo_InstanceLabel))
                {
                    // The parser lookup is by type alone, so every string option in this file asks
                    // argumentParsers for the same type, string.
                    var option_InstanceLabel = argumentParsers is not null && argumentParsers.TryGet<string>(out var parseArgument_InstanceLabel_string)
                        ? new global::System.CommandLine.Option<string>(optionInfo_InstanceLabel.Name, new global::System.CommandLine.Parsing.ParseArgument<string>(parseArgument_InstanceLabel_string.ParseArgumentAdapted), isDefault: false, optionInfo_InstanceLabel.Description)
                        : new global::System.CommandLine.Option<string>(optionInfo_InstanceLabel.Name, optionInfo_InstanceLabel.Description);
                    {
                        option_InstanceLabel.ArgumentHelpName = "string";
                        option_InstanceLabel.AllowMultipleArgumentsPerToken = false;
                        // The option is stored in slot 1, which CreateParameters reads for
                        // InstanceLabel.
                        option_InstanceLabel.AddAlias("-i");
                        symbols[1] = option_InstanceLabel;
                        command.Add(option_InstanceLabel);
                    }
                }

                // Workspace
                var optionInfo_Workspace = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name", null);
                // The workspace is taken as a plain string. Nothing here tells an ID apart from a
                // name; both arrive in the same way.
                if (optionFilter is null || optionFilter(optionInfo_Workspace))
                {
                    var option_Workspace = argumentParsers is not null && argumentParsers.TryGet<string>(out var parseArgument_Workspace_string)
                        ? new global::System.CommandLine.Option<string>(optionInfo_Workspace.Name, new global::System.CommandLine.Parsing.ParseArgument<string>(parseArgument_Workspace_string.ParseArgumentAdapted), isDefault: false, optionInfo_Workspace.Description)
                        : new global::System.CommandLine.Option<string>(optionInfo_Workspace.Name, optionInfo_Workspace.Description);
                    {
                        option_Workspace.ArgumentHelpName = "string";
                        option_Workspace.AllowMultipleArgumentsPerToken = false;
                        // -w is the alias; the option is stored in slot 2, the last slot of this
                        // three-element array.
                        option_Workspace.AddAlias("-w");
                        symbols[2] = option_Workspace;
                        command.Add(option_Workspace);
                    }
                }

                // The array is returned even when the filter dropped options. This exact array
                // must be passed to CreateParameters for the indices to line up.
                return symbols;
            }

            /// <summary>
            /// Reads the values by slot index and passes each property name through nameof, so
            /// renaming a Parameters property keeps the string argument in step. GetValueForOption
            /// is used for the required Guid, and GetValueForOptionNullable for the two optional
            /// strings.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenGetCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenGetCommand.Parameters()
                {
                    // Index 0 and the Guid type argument must match the option registered in slot
                    // 0. A mismatch in either would read the wrong option or the wrong type.
                    ProvisioningTokenId = GetValueForOption<global::System.Guid>(0, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenGetCommand.Parameters.ProvisioningTokenId), parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(1, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenGetCommand.Parameters.InstanceLabel), parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(2, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenGetCommand.Parameters.Workspace), parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Option set for listing provisioning tokens: an optional state filter in slot 0, then
        /// instance label and workspace in slots 1 and 2. None of the three options is marked
        /// required.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DeviceProvisioning_ProvisioningTokens_ProvisioningTokenListCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers argumentParsers, Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // The array has three slots, matching the indices 0 to 2 read in CreateParameters
                // below.
                var symbols = new global::System.CommandLine.Symbol[3];

                // State
                var optionInfo_State = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--provisioning-token-state", "Provisioning Token state", null);
                if (optionFilter is null || optionFilter(optionInfo_State))
                {
                    // The option's value type is a nullable ProvisioningTokenState, so the lookup
                    // asks for a parser of the nullable enum type, not of the plain enum.
                    var option_State = argumentParsers is not null && argumentParsers.TryGet<global::System.Nullable<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.ProvisioningTokenState>>(out var parseArgument_State_global__System_Nullable_global__Zenbedex_DataPlatform_Sdk_DeviceProvisioning_Protocols_ProvisioningTokens_ProvisioningTokenState_)
                        ? new global::System.CommandLine.Option<global::System.Nullable<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.ProvisioningTokenState>>(optionInfo_State.Name, new global::System.CommandLine.Parsing.ParseArgument<global::System.Nullable<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.ProvisioningTokenState>>(parseArgument_State_global__System_Nullable_global__Zenbedex_DataPlatform_Sdk_DeviceProvisioning_Protocols_ProvisioningTokens_ProvisioningTokenState_.ParseArgumentAdapted), isDefault: false, optionInfo_State.Description)
                        : new global::System.CommandLine.Option<global::System.Nullable<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.ProvisioningTokenState>>(optionInfo_State.Name, optionInfo_State.Description);
                    {
                        // FromAmong limits the accepted tokens to these two words, and any other
                        // value is reported as a parse error. A new enum member would also need an
                        // entry here and in ArgumentHelpName to be usable from the command line.
                        option_State.FromAmong(
                            "Active",
                            "Revoked");
                        // Help shows the allowed choices in place of a type name.
                        option_State.ArgumentHelpName = "Active|Revoked";
                        option_State.AllowMultipleArgumentsPerToken = false;
                        // -s is defined only on this command in the file. The list command has no
                        // token id and so no -t alias.
                        option_State.AddAlias("-s");
                        symbols[0] = option_State;
                        command.Add(option_State);
                    }
                }

                // InstanceLabel
                var optionInfo_InstanceLabel = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance", null);
                if (optionFilter is null || optionFilter(optionInfo_InstanceLabel))
                {
                    var option_InstanceLabel = argumentParsers is not null && argumentParsers.TryGet<string>(out var parseArgument_InstanceLabel_string)
                        ? new global::System.CommandLine.Option<string>(optionInfo_InstanceLabel.Name, new global::System.CommandLine.Parsing.ParseArgument<string>(parseArgument_InstanceLabel_string.ParseArgumentAdapted), isDefault: false, optionInfo_InstanceLabel.Description)
                        : new global::System.CommandLine.Option<string>(optionInfo_InstanceLabel.Name, optionInfo_InstanceLabel.Description);
                    {
                        option_InstanceLabel.ArgumentHelpName = "string";
                        option_InstanceLabel.AllowMultipleArgumentsPerToken = false;
                        option_InstanceLabel.AddAlias("-i");
                        symbols[1] = option_InstanceLabel;
                        command.Add(option_InstanceLabel);
                    }
                }

                // Workspace
                var optionInfo_Workspace = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name", null);
                if (optionFilter is null || optionFilter(optionInfo_Workspace))
                {
                    var option_Workspace = argumentParsers is not null && argumentParsers.TryGet<string>(out var parseArgument_Workspace_string)
                        ? new global::System.CommandLine.Option<string>(optionInfo_Workspace.Name, new global::System.CommandLine.Parsing.ParseArgument<string>(parseArgument_Workspace_string.ParseArgumentAdapted), isDefault: false, optionInfo_Workspace.Description)
                        : new global::System.CommandLine.Option<string>(optionInfo_Workspace.Name, optionInfo_Workspace.Description);
                    {
                        option_Workspace.ArgumentHelpName = "string";
                        option_Workspace.AllowMultipleArgumentsPerToken = false;
                        option_Workspace.AddAlias("-w");
                        symbols[2] = option_Workspace;
                        command.Add(option_Workspace);
                    }
                }

                // Any slot whose option the filter rejected is null in the returned array.
                return symbols;
            }

            /// <summary>
            /// All three slots use GetValueForOptionNullable, consistent with none of the list
            /// options being required.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenListCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenListCommand.Parameters()
                {
                    // The type argument is the nullable enum, the same type the option in slot 0
                    // was built with.
                    State = GetValueForOptionNullable<global::System.Nullable<global::Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens.ProvisioningTokenState>>(0, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenListCommand.Parameters.State), parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(1, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenListCommand.Parameters.InstanceLabel), parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(2, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenListCommand.Parameters.Workspace), parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Option set for regenerating a provisioning token. Its names, aliases, slot order and
        /// required token id are the same as those of the get command above.
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DeviceProvisioning_ProvisioningTokens_ProvisioningTokenRegenerateCommand_Parameters
        {
            /// <summary>
            /// Builds the same three options as the get command's RegisterSymbols. The filter and
            /// parser selection work in the same way, and serviceProvider is not read.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers argumentParsers, Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Three slots: token id at 0, instance label at 1, workspace at 2.
                var symbols = new global::System.CommandLine.Symbol[3];

                // ProvisioningTokenId
                var optionInfo_ProvisioningTokenId = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--provisioning-token-id", "Provisioning Token ID", null);
                if (optionFilter is null || optionFilter(optionInfo_ProvisioningTokenId))
                {
                    var option_ProvisioningTokenId = argumentParsers is not null && argumentParsers.TryGet<global::System.Guid>(out var parseArgument_ProvisioningTokenId_global__System_Guid)
                        ? new global::System.CommandLine.Option<global::System.Guid>(optionInfo_ProvisioningTokenId.Name, new global::System.CommandLine.Parsing.ParseArgument<global::System.Guid>(parseArgument_ProvisioningTokenId_global__System_Guid.ParseArgumentAdapted), isDefault: false, optionInfo_ProvisioningTokenId.Description)
                        : new global::System.CommandLine.Option<global::System.Guid>(optionInfo_ProvisioningTokenId.Name, optionInfo_ProvisioningTokenId.Description);
                    {
                        // The token id is required here as well, so a regenerate call without -t
                        // stops at parsing.
                        option_ProvisioningTokenId.IsRequired = true;
                        option_ProvisioningTokenId.ArgumentHelpName = "Guid";
                        option_ProvisioningTokenId.AllowMultipleArgumentsPerToken = false;
                        // Same adjustment as in the get command: a zero minimum becomes 1, and any
                        // other minimum is kept.
                        var minimumNumberOfValues_ProvisioningTokenId = option_ProvisioningTokenId.Arity.MinimumNumberOfValues is var arity_minimum_ProvisioningTokenId and not 0 ? arity_minimum_ProvisioningTokenId : 1;
                        var maximumNumberOfValues_ProvisioningTokenId = option_ProvisioningTokenId.Arity.MaximumNumberOfValues;
                        option_ProvisioningTokenId.Arity = new global::System.CommandLine.ArgumentArity(minimumNumberOfValues_ProvisioningTokenId, maximumNumberOfValues_ProvisioningTokenId);
                        option_ProvisioningTokenId.AddAlias("-t");
                        // Slot 0, read back with the non-nullable getter at index 0 in
                        // CreateParameters.
                        symbols[0] = option_ProvisioningTokenId;
                        command.Add(option_ProvisioningTokenId);
                    }
                }

                // InstanceLabel
                var optionInfo_InstanceLabel = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance", null);
                if (optionFilter is null || optionFilter(optionInfo_InstanceLabel))
                {
                    var option_InstanceLabel = argumentParsers is not null && argumentParsers.TryGet<string>(out var parseArgument_InstanceLabel_string)
                        ? new global::System.CommandLine.Option<string>(optionInfo_InstanceLabel.Name, new global::System.CommandLine.Parsing.ParseArgument<string>(parseArgument_InstanceLabel_string.ParseArgumentAdapted), isDefault: false, optionInfo_InstanceLabel.Description)
                        : new global::System.CommandLine.Option<string>(optionInfo_InstanceLabel.Name, optionInfo_InstanceLabel.Description);
                    {
                        option_InstanceLabel.ArgumentHelpName = "string";
                        option_InstanceLabel.AllowMultipleArgumentsPerToken = false;
                        option_InstanceLabel.AddAlias("-i");
                        symbols[1] = option_InstanceLabel;
                        command.Add(option_InstanceLabel);
                    }
                }

                // Workspace
                var optionInfo_Workspace = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name", null);
                if (optionFilter is null || optionFilter(optionInfo_Workspace))
                {
                    var option_Workspace = argumentParsers is not null && argumentParsers.TryGet<string>(out var parseArgument_Workspace_string)
                        ? new global::System.CommandLine.Option<string>(optionInfo_Workspace.Name, new global::System.CommandLine.Parsing.ParseArgument<string>(parseArgument_Workspace_string.ParseArgumentAdapted), isDefault: false, optionInfo_Workspace.Description)
                        : new global::System.CommandLine.Option<string>(optionInfo_Workspace.Name, optionInfo_Workspace.Description);
                    {
                        option_Workspace.ArgumentHelpName = "string";
                        option_Workspace.AllowMultipleArgumentsPerToken = false;
                        option_Workspace.AddAlias("-w");
                        symbols[2] = option_Workspace;
                        command.Add(option_Workspace);
                    }
                }

                return symbols;
            }

            /// <summary>
            /// Produces the regenerate command's Parameters from the parse result. The getter
            /// choice and indices are the same as in the get command.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenRegenerateCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenRegenerateCommand.Parameters()
                {
                    // The required Guid comes from slot 0. The optional label and workspace come
                    // from slots 1 and 2 through the nullable getter.
                    ProvisioningTokenId = GetValueForOption<global::System.Guid>(0, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenRegenerateCommand.Parameters.ProvisioningTokenId), parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(1, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenRegenerateCommand.Parameters.InstanceLabel), parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(2, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningTokens.ProvisioningTokenRegenerateCommand.Parameters.Workspace), parseResult, symbols),
                };
            }
        }

        /// <summary>
        /// Option set for creating a registration token, with five slots: a required device id (0),
        /// an optional expiration time (1), a boolean flag (2), an instance label (3) and a
        /// workspace (4).
        /// </summary>
        public static class Evvano_IotPlatform_Cli_App_Commands_DeviceProvisioning_RegistrationTokens_RegistrationTokenCreateCommand_Parameters
        {
            /// <summary>
            /// This is the only RegisterSymbols in the file that uses serviceProvider. It passes it
            /// to the logging call when a custom bool parser cannot accept the flag's default.
            /// </summary>
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers argumentParsers, Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter optionFilter, global::System.IServiceProvider serviceProvider)
            {
                // Size 5 matches the five options. CreateParameters reads indices 0 through 4.
                var symbols = new global::System.CommandLine.Symbol[5];

                // DeviceId
                var optionInfo_DeviceId = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--device-id", "Device ID", null);
                if (optionFilter is null || optionFilter(optionInfo_DeviceId))
                {
                    // The device id is typed as string, so this option applies no format check to
                    // it.
                    var option_DeviceId = argumentParsers is not null && argumentParsers.TryGet<string>(out var parseArgument_DeviceId_string)
                        ? new global::System.CommandLine.Option<string>(optionInfo_DeviceId.Name, new global::System.CommandLine.Parsing.ParseArgument<string>(parseArgument_DeviceId_string.ParseArgumentAdapted), isDefault: false, optionInfo_DeviceId.Description)
                        : new global::System.CommandLine.Option<string>(optionInfo_DeviceId.Name, optionInfo_DeviceId.Description);
                    {
                        // Required, so the parse fails without --device-id or -d.
                        option_DeviceId.IsRequired = true;
                        option_DeviceId.ArgumentHelpName = "string";
                        option_DeviceId.AllowMultipleArgumentsPerToken = false;
                        // The same raise of a zero minimum to 1 as for the GUID ids, here applied
                        // to a string option.
                        var minimumNumberOfValues_DeviceId = option_DeviceId.Arity.MinimumNumberOfValues is var arity_minimum_DeviceId and not 0 ? arity_minimum_DeviceId : 1;
                        var maximumNumberOfValues_DeviceId = option_DeviceId.Arity.MaximumNumberOfValues;
                        option_DeviceId.Arity = new global::System.CommandLine.ArgumentArity(minimumNumberOfValues_DeviceId, maximumNumberOfValues_DeviceId);
                        // -d, -e and -b are defined only on this command in the file; -i and -w
                        // recur across all four commands.
                        option_DeviceId.AddAlias("-d");
                        symbols[0] = option_DeviceId;
                        command.Add(option_DeviceId);
                    }
                }

                // ExpirationTime
                var optionInfo_ExpirationTime = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--expiration-time", "Token expiration time. Example: \'2023-05-15T22:30:15\'", null);
                // The expiration time stays a string. This option does not check the format shown
                // in its description.
                if (optionFilter is null || optionFilter(optionInfo_ExpirationTime))
                {
                    var option_ExpirationTime = argumentParsers is not null && argumentParsers.TryGet<string>(out var parseArgument_ExpirationTime_string)
                        ? new global::System.CommandLine.Option<string>(optionInfo_ExpirationTime.Name, new global::System.CommandLine.Parsing.ParseArgument<string>(parseArgument_ExpirationTime_string.ParseArgumentAdapted), isDefault: false, optionInfo_ExpirationTime.Description)
                        : new global::System.CommandLine.Option<string>(optionInfo_ExpirationTime.Name, optionInfo_ExpirationTime.Description);
                    {
                        option_ExpirationTime.ArgumentHelpName = "string";
                        option_ExpirationTime.AllowMultipleArgumentsPerToken = false;
                        // Stored in slot 1 and read with the nullable getter, so the option may be
                        // omitted.
                        option_ExpirationTime.AddAlias("-e");
                        symbols[1] = option_ExpirationTime;
                        command.Add(option_ExpirationTime);
                    }
                }

                // AllowOnBehalfOfRegistration
                var optionInfo_AllowOnBehalfOfRegistration = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--allow-on-behalf-of-registration", "Allow on behalf of registration", null);
                // Unlike the other options, the flag's default value and required state are
                // decided at run time from the parser lookup. They are held in the three locals
                // below until the option is finished.
                if (optionFilter is null || optionFilter(optionInfo_AllowOnBehalfOfRegistration))
                {
                    global::System.CommandLine.Option<bool> option_AllowOnBehalfOfRegistration;
                    object? defaultValue_AllowOnBehalfOfRegistration;
                    bool required_AllowOnBehalfOfRegistration;
                    // When a custom bool parser exists, it is asked to turn the declared default,
                    // false, into a value of its own.
                    if (argumentParsers is not null && argumentParsers.TryGet<bool>(out var parseArgument_AllowOnBehalfOfRegistration_bool))
                    {
                        // On success, the parser's value becomes the default and the flag stays
                        // optional.
                        if (parseArgument_AllowOnBehalfOfRegistration_bool.TryResolveDefaultValue(false, out var defaultValueFromParser_AllowOnBehalfOfRegistration))
                        {
                            defaultValue_AllowOnBehalfOfRegistration = defaultValueFromParser_AllowOnBehalfOfRegistration;
                            required_AllowOnBehalfOfRegistration = false;
                        }
                        else
                        {
                            // If the parser cannot produce a default from false, a warning naming
                            // the property and the default is logged through serviceProvider. The
                            // flag then has no default and becomes required, so it is never left
                            // optional without a resolved default.
                            LogIncompatibleDefaultValue<global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens.RegistrationTokenCreateCommand.Parameters>(serviceProvider, "AllowOnBehalfOfRegistration", false);
                            defaultValue_AllowOnBehalfOfRegistration = null;
                            required_AllowOnBehalfOfRegistration = true;
                        }

                        // The option is built here with the custom parser, but its required state
                        // and default are applied further down, after both branches merge.
                        option_AllowOnBehalfOfRegistration = new global::System.CommandLine.Option<bool>(optionInfo_AllowOnBehalfOfRegistration.Name, new global::System.CommandLine.Parsing.ParseArgument<bool>(parseArgument_AllowOnBehalfOfRegistration_bool.ParseArgumentAdapted), isDefault: false, optionInfo_AllowOnBehalfOfRegistration.Description);
                    }
                    else
                    {
                        // Without a custom parser, the library's bool parsing is used, false is
                        // the default, and the flag stays optional.
                        option_AllowOnBehalfOfRegistration = new global::System.CommandLine.Option<bool>(optionInfo_AllowOnBehalfOfRegistration.Name, optionInfo_AllowOnBehalfOfRegistration.Description);
                        defaultValue_AllowOnBehalfOfRegistration = false;
                        required_AllowOnBehalfOfRegistration = false;
                    }

                    // Only the branch where the parser rejected the default sets this to true. The
                    // other two paths leave IsRequired untouched.
                    if (required_AllowOnBehalfOfRegistration)
                    {
                        option_AllowOnBehalfOfRegistration.IsRequired = true;
                    }

                    option_AllowOnBehalfOfRegistration.AllowMultipleArgumentsPerToken = false;
                    // Only a non-null default is applied. Trace: with no parser, the default is
                    // false and optional, so SetDefaultValue(false) runs. With a parser that
                    // resolves a non-null value, that value is set. With a parser that fails,
                    // there is no default and the option is required instead.
                    if (defaultValue_AllowOnBehalfOfRegistration is not null)
                    {
                        option_AllowOnBehalfOfRegistration.SetDefaultValue(defaultValue_AllowOnBehalfOfRegistration);
                    }

                    // -b goes in slot 2. Unlike the string and Guid options, no ArgumentHelpName
                    // is set for this flag.
                    option_AllowOnBehalfOfRegistration.AddAlias("-b");
                    symbols[2] = option_AllowOnBehalfOfRegistration;
                    command.Add(option_AllowOnBehalfOfRegistration);
                }

                // InstanceLabel
                var optionInfo_InstanceLabel = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance", null);
                // Same optional label as on the token commands, but it moves to slot 3 here
                // because three options come before it.
                if (optionFilter is null || optionFilter(optionInfo_InstanceLabel))
                {
                    var option_InstanceLabel = argumentParsers is not null && argumentParsers.TryGet<string>(out var parseArgument_InstanceLabel_string)
                        ? new global::System.CommandLine.Option<string>(optionInfo_InstanceLabel.Name, new global::System.CommandLine.Parsing.ParseArgument<string>(parseArgument_InstanceLabel_string.ParseArgumentAdapted), isDefault: false, optionInfo_InstanceLabel.Description)
                        : new global::System.CommandLine.Option<string>(optionInfo_InstanceLabel.Name, optionInfo_InstanceLabel.Description);
                    {
                        option_InstanceLabel.ArgumentHelpName = "string";
                        option_InstanceLabel.AllowMultipleArgumentsPerToken = false;
                        option_InstanceLabel.AddAlias("-i");
                        // Index 3 must match the index read for InstanceLabel in CreateParameters.
                        symbols[3] = option_InstanceLabel;
                        command.Add(option_InstanceLabel);
                    }
                }

                // Workspace
                var optionInfo_Workspace = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name", null);
                if (optionFilter is null || optionFilter(optionInfo_Workspace))
                {
                    var option_Workspace = argumentParsers is not null && argumentParsers.TryGet<string>(out var parseArgument_Workspace_string)
                        ? new global::System.CommandLine.Option<string>(optionInfo_Workspace.Name, new global::System.CommandLine.Parsing.ParseArgument<string>(parseArgument_Workspace_string.ParseArgumentAdapted), isDefault: false, optionInfo_Workspace.Description)
                        : new global::System.CommandLine.Option<string>(optionInfo_Workspace.Name, optionInfo_Workspace.Description);
                    {
                        option_Workspace.ArgumentHelpName = "string";
                        option_Workspace.AllowMultipleArgumentsPerToken = false;
                        option_Workspace.AddAlias("-w");
                        // Index 4 is the last slot of the five-element array.
                        symbols[4] = option_Workspace;
                        command.Add(option_Workspace);
                    }
                }

                // The returned array links this method to CreateParameters below.
                return symbols;
            }

            /// <summary>
            /// The required device id and the bool flag use GetValueForOption; expiration time,
            /// label and workspace use the nullable variant.
            /// </summary>
            public static global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens.RegistrationTokenCreateCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens.RegistrationTokenCreateCommand.Parameters()
                {
                    // Indices 0 to 4 follow the slot order in RegisterSymbols. Inserting an option
                    // in the middle would mean renumbering the slots in both methods.
                    DeviceId = GetValueForOption<string>(0, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens.RegistrationTokenCreateCommand.Parameters.DeviceId), parseResult, symbols),
                    ExpirationTime = GetValueForOptionNullable<string>(1, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens.RegistrationTokenCreateCommand.Parameters.ExpirationTime), parseResult, symbols),
                    AllowOnBehalfOfRegistration = GetValueForOption<bool>(2, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens.RegistrationTokenCreateCommand.Parameters.AllowOnBehalfOfRegistration), parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(3, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens.RegistrationTokenCreateCommand.Parameters.InstanceLabel), parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(4, nameof(global::Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.RegistrationTokens.RegistrationTokenCreateCommand.Parameters.Workspace), parseResult, symbols),
                };
            }
        }
    }
}
#nullable restore
