/*
 * Registers the options of the egress sink get-secret command and converts the parse result into
 * its parameter object. RegisterSymbols creates a required name option and optional instance label
 * and workspace options, storing them at slots 0, 1 and 2 and adding each accepted one to the
 * command. CreateParameters reads the same slots from the invocation's parse result, so the
 * returned array must reach it unchanged, and the slot order has to stay identical in both
 * methods.
 */
namespace Zenbedex.System.CommandLine.Generated;

using global::System.CommandLine;
using global::System.CommandLine.Invocation;
using global::Zenbedex.System.CommandLine.Commands.Parameters;

internal static partial class AssemblyCommandParameters_belbezo
{
    /// <summary>
    /// Has no fields, so the Symbol array is the only state shared between the two methods.
    /// </summary>
    public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_EgressSinks_EgressSinkGetSecretCommand_Parameters
    {
        public static Symbol[] RegisterSymbols(
            Command command, 
            ArgumentParsers? argumentParsers, 
            OptionFilter? optionFilter, 
            global::System.IServiceProvider serviceProvider)
        {
            // Three slots, one per option; a slot is left null if optionFilter rejects its option.
            var symbols = new Symbol[3];
            
            const string PARAM_NAME = "--name";
            var paramName_OptionInfo = new OptionInfo(PARAM_NAME,"Egress Sink name",null);
            // The filter sees the name and description first. If it rejects the required name
            // option, that option is never created, so the command would accept no name at all.
            if (optionFilter is null || optionFilter(paramName_OptionInfo))
            {
                // Create Option
                
                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                {
                    // The arity rewrite raises a minimum of zero to one and keeps the maximum: for
                    // example, (0, 1) becomes (1, 1). IsRequired then makes parsing fail when
                    // neither --name nor -n appears. Only one token is taken per occurrence.
                    var option = new Option<string>(PARAM_NAME, parser.ParseArgumentAdapted, isDefault: false, description: "Egress Sink name") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false }; option.Arity = new(option.Arity.MinimumNumberOfValues == 0 ? 1 : option.Arity.MinimumNumberOfValues, option.Arity.MaximumNumberOfValues);; option.IsRequired = true;
                    option.AddAlias("-n");
                    
                    symbols[0] = option;
                    command.Add(option);
                }
                else
                {
                    // Without a registered string parser, the library's default conversion is
                    // used, but the required arity and the -n alias stay the same.
                    var option = new Option<string>(PARAM_NAME, "Egress Sink name") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false }; option.Arity = new(option.Arity.MinimumNumberOfValues == 0 ? 1 : option.Arity.MinimumNumberOfValues, option.Arity.MaximumNumberOfValues);; option.IsRequired = true;
                    option.AddAlias("-n");
                    
                    symbols[0] = option;
                    command.Add(option);
                }
            }

            const string PARAM_INSTANCE_LABEL = "--instance-label";
            var paramInstanceLabel_OptionInfo = new OptionInfo(PARAM_INSTANCE_LABEL,"Label for IoT Platform instance",null);
            // Instance label is optional because its arity is left unchanged and IsRequired is not
            // set. It is reachable as -i.
            if (optionFilter is null || optionFilter(paramInstanceLabel_OptionInfo))
            {
                // Create Option
                
                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                {
                    var option = new Option<string>(PARAM_INSTANCE_LABEL, parser.ParseArgumentAdapted, isDefault: false, description: "Label for IoT Platform instance") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    option.AddAlias("-i");
                    
                    symbols[1] = option;
                    command.Add(option);
                }
                else
                {
                    var option = new Option<string>(PARAM_INSTANCE_LABEL, "Label for IoT Platform instance") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    option.AddAlias("-i");
                    
                    symbols[1] = option;
                    command.Add(option);
                }
            }

            const string PARAM_WORKSPACE = "--workspace";
            var paramWorkspace_OptionInfo = new OptionInfo(PARAM_WORKSPACE,"Workspace ID / Name",null);
            // Workspace is optional in the same way, reachable as -w, and stored in slot 2.
            if (optionFilter is null || optionFilter(paramWorkspace_OptionInfo))
            {
                // Create Option
                
                if (argumentParsers is not null && argumentParsers.TryGet<string>(out var parser))
                {
                    var option = new Option<string>(PARAM_WORKSPACE, parser.ParseArgumentAdapted, isDefault: false, description: "Workspace ID / Name") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    option.AddAlias("-w");
                    
                    symbols[2] = option;
                    command.Add(option);
                }
                else
                {
                    var option = new Option<string>(PARAM_WORKSPACE, "Workspace ID / Name") { ArgumentHelpName = "string", AllowMultipleArgumentsPerToken = false };
                    option.AddAlias("-w");
                    
                    symbols[2] = option;
                    command.Add(option);
                }
            }

            // Callers index the result by slot and must allow for nulls left by the filter.
            return symbols;
        }
        
        /// <summary>
        /// Binds by slot index and property name, so each index must match the slot used in
        /// RegisterSymbols. The required name uses GetValueForOption, while the optional options
        /// use the nullable getter.
        /// </summary>
        public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkGetSecretCommand.Parameters CreateParameters(InvocationContext context, Symbol[] symbols)
        {
            // The parse result comes from the running invocation's binding context, so this method
            // is only called after the command line has been parsed.
            var parseResult = context.BindingContext.ParseResult;
            
            return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.EgressSinks.EgressSinkGetSecretCommand.Parameters{
            Name = GetValueForOption<string>(0,"Name",parseResult,symbols),
            InstanceLabel = GetValueForOptionNullable<string>(1,"InstanceLabel",parseResult,symbols),
            Workspace = GetValueForOptionNullable<string>(2,"Workspace",parseResult,symbols)};
        }
    }
       
}
