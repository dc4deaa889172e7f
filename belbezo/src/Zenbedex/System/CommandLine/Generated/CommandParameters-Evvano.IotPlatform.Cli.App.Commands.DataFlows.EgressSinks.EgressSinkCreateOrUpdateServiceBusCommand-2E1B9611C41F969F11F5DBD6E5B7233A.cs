/*
 * Defines the command-line surface of the Service Bus egress sink create-or-update command and
 * turns a parse result back into its parameter object. RegisterSymbols builds one positional
 * argument and six options, adds each to the command, and records each one at a fixed slot in a
 * seven-element array. CreateParameters later reads the values back by those same slot numbers.
 * The array returned by RegisterSymbols must therefore be kept and passed to CreateParameters for
 * the same command, and any change to a slot index has to be made in both methods.
 */
namespace Zenbedex.System.CommandLine.Generated;

using global::System.CommandLine;
using global::System.CommandLine.Invocation;
using global::Zenbedex.System.CommandLine.Commands.Parameters;

internal static partial class AssemblyCommandParameters_belbezo
{
    /// <summary>
    /// Holds no state of its own, so everything that links registration to binding travels through
    /// the Symbol array.
    /// </summary>
    public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_EgressSinks_EgressSinkCreateOrUpdateServiceBusCommand_Parameters
    {
        /// <summary>
        /// Each parameter gets a fixed slot: 0 name, 1 connection string, 2 endpoint, 3 entity
        /// name, 4 is-enabled, 5 instance label, 6 workspace. An option rejected by optionFilter is
        /// neither added to the command nor stored, so its slot stays null. The positional name
        /// argument never passes through the filter and is always registered.
        /// </summary>
        public static Symbol[] RegisterSymbols(
            Command command, 
            ArgumentParsers? argumentParsers, 
            OptionFilter? optionFilter, 
            global::System.IServiceProvider serviceProvider)
        {
            // The size of seven matches the number of slots CreateParameters reads, so adding a
            // parameter means growing this array and extending both methods.
            var symbols = new Symbol[7];
            
            // When a parser for string is available, its adapted parse delegate replaces the
            // library's default conversion of the token. With isDefault set to false, it is not
            // used to produce a default value when the argument is absent.
            if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
            {
                // The arity rewrite raises a minimum of zero to one and keeps the maximum, so the
                // name must be supplied. For example, an arity of (0, 1) becomes (1, 1), while (1,
                // 1) is left unchanged.
                var item = new Argument<string>("name", argumentParser.ParseArgumentAdapted, isDefault: false, description: "Egress Sink name"); item.HelpName = "string"; item.Arity = new(item.Arity.MinimumNumberOfValues == 0 ? 1 : item.Arity.MinimumNumberOfValues, item.Arity.MaximumNumberOfValues); ;
                symbols[0] = item;
                command.Add(item);
            }
            else
            {
                // This builds the same argument without the custom parser, so the library's own
                // string conversion applies. The arity rule is identical, which keeps both
                // branches equally strict about requiring a name.
                var item = new Argument<string>("name", "Egress Sink name"); item.HelpName = "string"; item.Arity = new(item.Arity.MinimumNumberOfValues == 0 ? 1 : item.Arity.MinimumNumberOfValues, item.Arity.MaximumNumberOfValues); ;
                symbols[0] = item;
                command.Add(item);
            }

            const string PARAM_CONNECTION_STRING = "--connection-string";
            // The filter sees the option's name and description before anything is created, so a
            // caller can drop the option from this command. In that case slot 1 stays null, and
            // CreateParameters reads it through the nullable getter.
            var paramConnectionString_OptionInfo = new OptionInfo(PARAM_CONNECTION_STRING,"[Config] Connection string to Service Bus. Do not provide if you use Microsoft Entra ID authentication (endpoint and entity-name arguments).",null);
            if (optionFilter is null || optionFilter(paramConnectionString_OptionInfo))
            {
                // Create Option
                
                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                {
                    // With AllowMultipleArgumentsPerToken false, each occurrence of the option
                    // takes a single token, so in "-c x y" the y is not consumed by this option.
                    // No arity rewrite or IsRequired is applied, so the option can be left out.
                    var option = new Option<string>(PARAM_CONNECTION_STRING, parser.ParseArgumentAdapted, isDefault: false, description: "[Config] Connection string to Service Bus. Do not provide if you use Microsoft Entra ID authentication (endpoint and entity-name arguments).") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    // Short aliases must not clash within one command. Here -c, -e, -i and -w are
                    // each used once.
                    option.AddAlias("-c");
                    
                    symbols[1] = option;
                    command.Add(option);
                }
                else
                {
                    var option = new Option<string>(PARAM_CONNECTION_STRING, "[Config] Connection string to Service Bus. Do not provide if you use Microsoft Entra ID authentication (endpoint and entity-name arguments).") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    option.AddAlias("-c");
                    
                    symbols[1] = option;
                    command.Add(option);
                }
            }

            const string PARAM_ENDPOINT = "--endpoint";
            // Endpoint and entity name have no short alias, so they can only be written in long
            // form. Their descriptions say the two go together when no connection string is given,
            // but this method does not check that pairing.
            var paramEndpoint_OptionInfo = new OptionInfo(PARAM_ENDPOINT,"[Config] Service Bus endpoint. Required if you use Microsoft Entra ID authentication. Example: sb://<namespace>.servicebus.windows.net/. The platform service principal must be assigned Azure Service Bus Data Sender role.",null);
            if (optionFilter is null || optionFilter(paramEndpoint_OptionInfo))
            {
                // Create Option
                
                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                {
                    // The branch shape matches the connection string option, with only the name,
                    // description and slot changed.
                    var option = new Option<string>(PARAM_ENDPOINT, parser.ParseArgumentAdapted, isDefault: false, description: "[Config] Service Bus endpoint. Required if you use Microsoft Entra ID authentication. Example: sb://<namespace>.servicebus.windows.net/. The platform service principal must be assigned Azure Service Bus Data Sender role.") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    
                    symbols[2] = option;
                    command.Add(option);
                }
                else
                {
                    var option = new Option<string>(PARAM_ENDPOINT, "[Config] Service Bus endpoint. Required if you use Microsoft Entra ID authentication. Example: sb://<namespace>.servicebus.windows.net/. The platform service principal must be assigned Azure Service Bus Data Sender role.") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    
                    symbols[2] = option;
                    command.Add(option);
                }
            }

            const string PARAM_ENTITY_NAME = "--entity-name";
            var paramEntityName_OptionInfo = new OptionInfo(PARAM_ENTITY_NAME,"[Config] Name of the Entity. Required if you use Microsoft Entra ID authentication.",null);
            if (optionFilter is null || optionFilter(paramEntityName_OptionInfo))
            {
                // Create Option
                
                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                {
                    var option = new Option<string>(PARAM_ENTITY_NAME, parser.ParseArgumentAdapted, isDefault: false, description: "[Config] Name of the Entity. Required if you use Microsoft Entra ID authentication.") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    
                    symbols[3] = option;
                    command.Add(option);
                }
                else
                {
                    var option = new Option<string>(PARAM_ENTITY_NAME, "[Config] Name of the Entity. Required if you use Microsoft Entra ID authentication.") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    
                    symbols[3] = option;
                    command.Add(option);
                }
            }

            const string PARAM_IS_ENABLED = "--is-enabled";
            var paramIsEnabled_OptionInfo = new OptionInfo(PARAM_IS_ENABLED,"Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.",null);
            // The filter receives the is-enabled info the same way as the string options, so it
            // can also be removed, which leaves slot 4 null.
            if (optionFilter is null || optionFilter(paramIsEnabled_OptionInfo))
            {
                // Create Option
                
                if (argumentParsers is not null && argumentParsers.TryGet<bool?>(out var parser))
                {
                    // The value type is nullable bool, so leaving the option out can be told apart
                    // from passing false. No ArgumentHelpName is set, unlike the string options,
                    // so help shows the library's own label for the value.
                    var option = new Option<bool?>(PARAM_IS_ENABLED, parser.ParseArgumentAdapted, isDefault: false, description: "Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.") { AllowMultipleArgumentsPerToken = false };
                    option.AddAlias("-e");
                    
                    symbols[4] = option;
                    command.Add(option);
                }
                else
                {
                    var option = new Option<bool?>(PARAM_IS_ENABLED, "Specifies whether to enable or disable the sending of messages to the Egress Sink. By default, the sending of messages to the newly created Egress Sink is enabled. To disable it, use the option '--is-enabled false'.") { AllowMultipleArgumentsPerToken = false };
                    option.AddAlias("-e");
                    
                    symbols[4] = option;
                    command.Add(option);
                }
            }

            const string PARAM_INSTANCE_LABEL = "--instance-label";
            var paramInstanceLabel_OptionInfo = new OptionInfo(PARAM_INSTANCE_LABEL,"Label for IoT Platform instance",null);
            // Instance label and workspace follow the same optional pattern, differing only in
            // name, description, alias and slot (5 and 6).
            if (optionFilter is null || optionFilter(paramInstanceLabel_OptionInfo))
            {
                // Create Option
                
                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                {
                    var option = new Option<string>(PARAM_INSTANCE_LABEL, parser.ParseArgumentAdapted, isDefault: false, description: "Label for IoT Platform instance") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    option.AddAlias("-i");
                    
                    symbols[5] = option;
                    command.Add(option);
                }
                else
                {
                    var option = new Option<string>(PARAM_INSTANCE_LABEL, "Label for IoT Platform instance") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    option.AddAlias("-i");
                    
                    symbols[5] = option;
                    command.Add(option);
                }
            }

            const string PARAM_WORKSPACE = "--workspace";
            var paramWorkspace_OptionInfo = new OptionInfo(PARAM_WORKSPACE,"Workspace ID / Name",null);
            if (optionFilter is null || optionFilter(paramWorkspace_OptionInfo))
            {
                // Create Option
                
                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                {
                    var option = new Option<string>(PARAM_WORKSPACE, parser.ParseArgumentAdapted, isDefault: false, description: "Workspace ID / Name") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    option.AddAlias("-w");
                    
                    symbols[6] = option;
                    command.Add(option);
                }
                else
                {
                    var option = new Option<string>(PARAM_WORKSPACE, "Workspace ID / Name") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    option.AddAlias("-w");
                    
                    symbols[6] = option;
                    command.Add(option);
                }
            }

            // The returned array may contain nulls for filtered options. Callers index it by slot,
            // not by the order in which symbols were added to the command.
            return symbols;
        }
        
        /// <summary>
        /// Builds the parameter object slot by slot. Each getter receives the slot index, the
        /// target property name and the parse result, so the index here must match the slot filled
        /// in RegisterSymbols. Reordering one side without the other binds values to the wrong
        /// properties.
        /// </summary>
        public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateServiceBusCommand.Parameters CreateParameters(InvocationContext context, Symbol[] symbols)
        {
            // The parse result comes from the binding context of the running invocation, so this
            // method runs after parsing, while the command is being handled.
            var parseResult = context.BindingContext.ParseResult;
            
            return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkCreateOrUpdateServiceBusCommand.Parameters{
            // Name is read with the argument getter because slot 0 holds an Argument. The other
            // six use the nullable option getter, matching options that are optional and may have
            // been filtered out.
            Name = GetValueForArgument<string>(0,"Name",parseResult,symbols),
            ConnectionString = GetValueForOptionNullable<string>(1,"ConnectionString",parseResult,symbols),
            Endpoint = GetValueForOptionNullable<string>(2,"Endpoint",parseResult,symbols),
            EntityName = GetValueForOptionNullable<string>(3,"EntityName",parseResult,symbols),
            IsEnabled = GetValueForOptionNullable<bool?>(4,"IsEnabled",parseResult,symbols),
            InstanceLabel = GetValueForOptionNullable<string>(5,"InstanceLabel",parseResult,symbols),
            Workspace = GetValueForOptionNullable<string>(6,"Workspace",parseResult,symbols)};
        }
    }
       
}
