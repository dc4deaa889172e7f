#nullable enable
using Microsoft.Extensions.Logging;

namespace Zenbedex.System.CommandLine.Generated {

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.ComponentModel.Browsable(false)]
    internal static partial class AssemblyCommandParameters_belbezo {
        private static T GetValueForOption<T>(int argumentIndex, string name, global::System.CommandLine.Parsing.ParseResult parseResult, global::System.CommandLine.Symbol[] symbols)
        {
            var symbol = (global::System.CommandLine.Option<T>)symbols[argumentIndex];
            if (symbol is null)
            {
                throw new global::System.InvalidOperationException($"Symbol for property '{name}' not set.");
            }
    
        #nullable disable
            var value = parseResult.GetValueForOption<T>(symbol);
        #nullable restore
            if (value is null)
            {
                throw new global::System.InvalidOperationException($"Property '{name}' not set.");
            }
            return value;
        }
    
        private static T? GetValueForOptionNullable<T>(int argumentIndex, string name, global::System.CommandLine.Parsing.ParseResult parseResult, global::System.CommandLine.Symbol[] symbols)
        {
            var symbol = (global::System.CommandLine.Option<T>?)symbols[argumentIndex];
            if (symbol is null)
            {
                return default(T);
            }
            return parseResult.GetValueForOption<T>(symbol);
        }
    
        private static T GetValueForArgument<T>(int argumentIndex, string name, global::System.CommandLine.Parsing.ParseResult parseResult, global::System.CommandLine.Symbol[] symbols)
        {
            var symbol = (global::System.CommandLine.Argument<T>)symbols[argumentIndex];
            if (symbol is null)
            {
                throw new global::System.InvalidOperationException($"Symbol for property '{name}' not set.");
            }
    
        #nullable disable
            var value = parseResult.GetValueForArgument<T>(symbol);
        #nullable restore
            if (value is null)
            {
                throw new global::System.InvalidOperationException($"Property '{name}' not set.");
            }
            return value;
        }
    
        private static T? GetValueForArgumentNullable<T>(int argumentIndex, string name, global::System.CommandLine.Parsing.ParseResult parseResult, global::System.CommandLine.Symbol[] symbols)
        {
            var symbol = (global::System.CommandLine.Argument<T>?)symbols[argumentIndex];
            if (symbol is null)
            {
                return default(T);
            }
            return parseResult.GetValueForArgument<T>(symbol);
        }
    
        private static global::System.CommandLine.Option<T> CreateOption<T>(string name, string? description, bool isDefault, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, bool allowMultipleArgumentsPerToken = false, string? hintName = null, string[]? aliases = null)
        {
            global::System.CommandLine.Option<T> option;
            if (argumentParsers is not null && argumentParsers.TryGet<T>(out var argumentParser))
            {
                option = new global::System.CommandLine.Option<T>(name, new global::System.CommandLine.Parsing.ParseArgument<T>(argumentParser.ParseArgumentAdapted!), isDefault, description);
            }
            else
            {
                option = new global::System.CommandLine.Option<T>(name, description);
            }
            if (hintName is not null)
            {
                option.ArgumentHelpName = hintName;
            }
            option.AllowMultipleArgumentsPerToken = allowMultipleArgumentsPerToken;
            if (aliases is not null)
            {
                foreach (var alias in aliases)
                {
                    option.AddAlias(alias);
                }
            }
            return option;
        }
    
        private static global::System.CommandLine.Argument<T> CreateArgument<T>(string name, string? description, bool isDefault, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, (int Minimum, int Maximum) arity, string? hintName = null)
        {
            global::System.CommandLine.Argument<T> argument;
            if (argumentParsers is not null && argumentParsers.TryGet<T>(out var argumentParser))
            {
                argument = new global::System.CommandLine.Argument<T>(name, new global::System.CommandLine.Parsing.ParseArgument<T>(argumentParser.ParseArgumentAdapted!), isDefault, description);
            }
            else
            {
                argument = new global::System.CommandLine.Argument<T>(name, description);
            }
            if (hintName is not null)
            {
                argument.HelpName = hintName;
            }
            argument.Arity = new global::System.CommandLine.ArgumentArity(arity.Minimum, arity.Maximum);
            return argument;
        }
    
        private static void LogIncompatibleDefaultValue<TParameters>(global::System.IServiceProvider serviceProvider, string propertyName, object defaultValue)
        {
            var loggerFactory = (Microsoft.Extensions.Logging.ILoggerFactory?)serviceProvider.GetService(typeof(Microsoft.Extensions.Logging.ILoggerFactory));
            if (loggerFactory is null)
            {
                return;
            }
    
            var logger = loggerFactory.CreateLogger<TParameters>();
            logger.LogWarning("Value '{value}' cannot be used as default value for '{type}.{propertyName}' because it has incompatible type.", defaultValue, typeof(TParameters).FullName, propertyName);
        }
    
        public static class Evvano_IotPlatform_Cli_App_Commands_Admin_AdminIngressPartitioningPartitionGetCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                var symbols = new global::System.CommandLine.Symbol[3];
                {
                    var name = "global-partition-id";
                    var description = @"Partion ID the '<ehn-name>.servicebus.windows.net/<eh-name>/<partition-id>' format.";
                    global::System.CommandLine.Argument<string> argument;
                    if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                    {
                        argument = new global::System.CommandLine.Argument<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                    }
                    else
                    {
                        argument = new global::System.CommandLine.Argument<string>(name, description);
                    }
                    argument.HelpName = "string";
                    var minimumValues = argument.Arity.MinimumNumberOfValues;
                    var maximumValues = argument.Arity.MaximumNumberOfValues;
                    argument.Arity = new global::System.CommandLine.ArgumentArity(minimumValues != 0 ? minimumValues : 1, maximumValues);
                    symbols[0] = argument;
                    command.Add(argument);
                }
    
                {
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }
    
                {
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        symbols[2] = option;
                        command.Add(option);
                    }
                }
    
                return symbols;
            }
    
            public static global::Evvano.IotPlatform.Cli.App.Commands.Admin.AdminIngressPartitioningPartitionGetCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Admin.AdminIngressPartitioningPartitionGetCommand.Parameters
                {
                    GlobalPartitionId = GetValueForArgument<string>(0, "GlobalPartitionId", parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(1, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(2, "Workspace", parseResult, symbols),
                };
            }
        }
    
        public static class Evvano_IotPlatform_Cli_App_Commands_Auth_LoginCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                var symbols = new global::System.CommandLine.Symbol[5];
                {
                    var name = "--instance-label";
                    var description = @"An arbitrary ID label for the IoT Platform instance. The label serves as an internal configuration variable within the CLI.";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        symbols[0] = option;
                        command.Add(option);
                    }
                }
    
                {
                    var name = "--instance-uri";
                    var description = @"The URI/hostname of the IoT Platform instance. If you are already logged into an instance, the login command without options will connect you to the last instance you were logged into. (Examples of accepted values: 'https://api.example.com', 'api.example.com')";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-u");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }
    
                {
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        symbols[2] = option;
                        command.Add(option);
                    }
                }
    
                {
                    var name = "--service-account-id";
                    var description = @"Application ID of the service principal";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("--sa-id");
                        symbols[3] = option;
                        command.Add(option);
                    }
                }
    
                {
                    var name = "--service-account-secret";
                    var description = @"Client secret value of the service principal";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("--sa-secret");
                        symbols[4] = option;
                        command.Add(option);
                    }
                }
    
                return symbols;
            }
    
            public static global::Evvano.IotPlatform.Cli.App.Commands.Auth.LoginCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Auth.LoginCommand.Parameters
                {
                    InstanceLabel = GetValueForOptionNullable<string>(0, "InstanceLabel", parseResult, symbols),
                    InstanceUri = GetValueForOptionNullable<string>(1, "InstanceUri", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(2, "Workspace", parseResult, symbols),
                    ServiceAccountId = GetValueForOptionNullable<string>(3, "ServiceAccountId", parseResult, symbols),
                    ServiceAccountSecret = GetValueForOptionNullable<string>(4, "ServiceAccountSecret", parseResult, symbols),
                };
            }
        }
    
        public static class Evvano_IotPlatform_Cli_App_Commands_Auth_LogoutCommand_Parameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                var symbols = new global::System.CommandLine.Symbol[1];
                {
                    var name = "--delete-config";
                    var description = @"Delete configuration file";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<bool> option;
                        object? defaultValue;
                        bool isRequired;
                        if (argumentParsers is not null && argumentParsers.TryGet<bool>(out var argumentParser))
                        {
                            if (argumentParser.TryResolveDefaultValue(false, out bool resolvedDefaultValue))
                            {
                                defaultValue = resolvedDefaultValue;
                                isRequired = false;
                            }
                            else
                            {
                                LogIncompatibleDefaultValue<global::Evvano.IotPlatform.Cli.App.Commands.Auth.LogoutCommand.Parameters>(serviceProvider, "DeleteConfig", false);
                                defaultValue = null;
                                isRequired = true;
                            }
                            option = new global::System.CommandLine.Option<bool>(name, new global::System.CommandLine.Parsing.ParseArgument<bool>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<bool>(name, description);
                            defaultValue = false;
                            isRequired = false;
                        }
                        if (isRequired)
                        {
                            option.IsRequired = true;
                        }
                        option.AllowMultipleArgumentsPerToken = false;
                        if (defaultValue is not null)
                        {
                            option.SetDefaultValue(defaultValue);
                        }
                        option.AddAlias("-d");
                        symbols[0] = option;
                        command.Add(option);
                    }
                }
    
                return symbols;
            }
    
            public static global::Evvano.IotPlatform.Cli.App.Commands.Auth.LogoutCommand.Parameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.Auth.LogoutCommand.Parameters
                {
                    DeleteConfig = GetValueForOption<bool>(0, "DeleteConfig", parseResult, symbols),
                };
            }
        }

        public static class Evvano_IotPlatform_Cli_App_Commands_ConfigOverwriteParameters
        {
            public static global::System.CommandLine.Symbol[] RegisterSymbols(global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
            {
                var symbols = new global::System.CommandLine.Symbol[2];
                {
                    var name = "--instance-label";
                    var description = @"Label for IoT Platform instance";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-i");
                        symbols[0] = option;
                        command.Add(option);
                    }
                }

                {
                    var name = "--workspace";
                    var description = @"Workspace ID / Name";
                    var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo(name, description, null);
                    if (optionFilter is null || optionFilter(optionInfo))
                    {
                        global::System.CommandLine.Option<string> option;
                        if (argumentParsers is not null && argumentParsers.TryGet<string>(out var argumentParser))
                        {
                            option = new global::System.CommandLine.Option<string>(name, new global::System.CommandLine.Parsing.ParseArgument<string>(argumentParser.ParseArgumentAdapted), false, description);
                        }
                        else
                        {
                            option = new global::System.CommandLine.Option<string>(name, description);
                        }
                        option.ArgumentHelpName = "string";
                        option.AllowMultipleArgumentsPerToken = false;
                        option.AddAlias("-w");
                        symbols[1] = option;
                        command.Add(option);
                    }
                }

                return symbols;
            }

            public static global::Evvano.IotPlatform.Cli.App.Commands.ConfigOverwriteParameters CreateParameters(global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
            {
                var parseResult = context.BindingContext.ParseResult;
                return new global::Evvano.IotPlatform.Cli.App.Commands.ConfigOverwriteParameters
                {
                    InstanceLabel = GetValueForOptionNullable<string>(0, "InstanceLabel", parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(1, "Workspace", parseResult, symbols),
                };
            }
        }
    }
}
