#nullable disable

namespace Zenbedex.System.CommandLine.Generated;

using global::System;
using global::System.Diagnostics;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Linq;
using global::System.Text;

using global::System.CommandLine;
using global::System.CommandLine.Invocation;
using global::System.CommandLine.Parsing;
using Zenbedex.System.CommandLine;
using Zenbedex.System.CommandLine.Commands.Parameters;

/// <summary>
/// Contains a generated code for parsing parameters of the command handlers.
/// </summary>
internal static partial class AssemblyCommandParameters_belbezo
{
    public static partial class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_StreamCreateOrUpdateCommand_Parameters
    {

        public static Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters CreateParameters(InvocationContext context, Symbol[] symbols)
        {
            var parseResult = context.BindingContext.ParseResult;
            var result = new Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters
            {
                    StreamGroupName = GetValueForArgument<string>(0, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.StreamGroupName), parseResult, symbols),
                    StreamName = GetValueForArgument<string>(1, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.StreamName), parseResult, symbols),
                    IsSiteIdEnabled = GetValueForOptionNullable<bool?>(2, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.IsSiteIdEnabled), parseResult, symbols),
                    ConcatenationMode = GetValueForOptionNullable<Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamConcatenationMode?>(3, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.ConcatenationMode), parseResult, symbols),
                    ConcatenationMaxStaleness = GetValueForOptionNullable<TimeSpan?>(4, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.ConcatenationMaxStaleness), parseResult, symbols),
                    BatchIdAutofillPattern = GetValueForOptionNullable<string>(5, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.BatchIdAutofillPattern), parseResult, symbols),
                    WithoutBatchIdAutofillPattern = GetValueForOptionNullable<bool?>(6, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.WithoutBatchIdAutofillPattern), parseResult, symbols),
                    MessageIdAutofillPattern = GetValueForOptionNullable<string>(7, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.MessageIdAutofillPattern), parseResult, symbols),
                    WithoutMessageIdAutofillPattern = GetValueForOptionNullable<bool?>(8, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.WithoutMessageIdAutofillPattern), parseResult, symbols),
                    BatchCompletionTimeout = GetValueForOptionNullable<TimeSpan?>(9, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.BatchCompletionTimeout), parseResult, symbols),
                    WithoutBatchCompletionTimeout = GetValueForOptionNullable<bool?>(10, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.WithoutBatchCompletionTimeout), parseResult, symbols),
                    WithValidation = GetValueForOptionNullable<Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationMode?>(11, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.WithValidation), parseResult, symbols),
                    WithoutValidation = GetValueForOptionNullable<bool?>(12, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.WithoutValidation), parseResult, symbols),
                    ValidationJsonSchema = GetValueForOptionNullable<string>(13, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.ValidationJsonSchema), parseResult, symbols),
                    ValidationJsonSchemaPath = GetValueForOptionNullable<global::System.IO.FileInfo?>(14, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.ValidationJsonSchemaPath), parseResult, symbols),
                    UseInheritedStorage = GetValueForOptionNullable<bool?>(15, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.UseInheritedStorage), parseResult, symbols),
                    CustomStorageConnectionString = GetValueForOptionNullable<string>(16, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.CustomStorageConnectionString), parseResult, symbols),
                    CustomStorageBlobServiceUri = GetValueForOptionNullable<string>(17, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.CustomStorageBlobServiceUri), parseResult, symbols),
                    UseStorageSkipping = GetValueForOptionNullable<bool?>(18, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.UseStorageSkipping), parseResult, symbols),
                    PartitionCount = GetValueForOptionNullable<int?>(19, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.PartitionCount), parseResult, symbols),
                    SkipAwaitForReadyToAcceptMessages = GetValueForOptionNullable<bool?>(20, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.SkipAwaitForReadyToAcceptMessages), parseResult, symbols),
                    GatewayEnabled = GetValueForOptionNullable<bool?>(21, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.GatewayEnabled), parseResult, symbols),
                    GatewayIotHubAccessPath = GetValueForOptionNullable<Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.IotHubAccessPath?>(22, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.GatewayIotHubAccessPath), parseResult, symbols),
                    GatewayPriority = GetValueForOptionNullable<int?>(23, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.GatewayPriority), parseResult, symbols),
                    GatewayMessageCompression = GetValueForOptionNullable<Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.MessageCompression?>(24, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.GatewayMessageCompression), parseResult, symbols),
                    GatewayDurable = GetValueForOptionNullable<bool?>(25, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.GatewayDurable), parseResult, symbols),
                    GatewayBufferMaxSizeInMebiBytes = GetValueForOptionNullable<int?>(26, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.GatewayBufferMaxSizeInMebiBytes), parseResult, symbols),
                    WithoutGatewayBufferMaxSize = GetValueForOptionNullable<bool?>(27, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.WithoutGatewayBufferMaxSize), parseResult, symbols),
                    GatewayMessageTtl = GetValueForOptionNullable<TimeSpan?>(28, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.GatewayMessageTtl), parseResult, symbols),
                    WithoutGatewayMessageTtl = GetValueForOptionNullable<bool?>(29, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.WithoutGatewayMessageTtl), parseResult, symbols),
                    GatewayDedicatedBufferMaxSizeInMebiBytes = GetValueForOptionNullable<int?>(30, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.GatewayDedicatedBufferMaxSizeInMebiBytes), parseResult, symbols),
                    WithoutGatewayDedicatedBuffer = GetValueForOptionNullable<bool?>(31, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.WithoutGatewayDedicatedBuffer), parseResult, symbols),
                    GatewayMessagePackagingMaxInterval = GetValueForOptionNullable<TimeSpan?>(32, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.GatewayMessagePackagingMaxInterval), parseResult, symbols),
                    GatewayMessagePackagingMaxSizeInMebiBytes = GetValueForOptionNullable<int?>(33, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.GatewayMessagePackagingMaxSizeInMebiBytes), parseResult, symbols),
                    WithoutGatewayMessagePackaging = GetValueForOptionNullable<bool?>(34, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.WithoutGatewayMessagePackaging), parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(35, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.InstanceLabel), parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(36, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamCreateOrUpdateCommand.Parameters.Workspace), parseResult, symbols),
            };
            return result;
        }
    }
    public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_StreamDeleteCommand_Parameters
    {
        public static Symbol[] RegisterSymbols(
            Command command,
            ArgumentParsers? argumentParsers,
            OptionFilter? optionFilter,
            IServiceProvider serviceProvider)
        {
            var symbols = new Symbol[4];
            {
                var arg = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Argument<string>("stream-group-name", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Stream Group name")
                    : new Argument<string>("stream-group-name", "Stream Group name");
                arg.HelpName = "string";
                var min = arg.Arity.MinimumNumberOfValues;
                var maxi = arg.Arity.MaximumNumberOfValues;
                min = min == 0 ? 1 : min;
                arg.Arity = new ArgumentArity(min, maxi);
                symbols[0] = arg;
                command.Add(arg);
            }
            {
                var arg = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Argument<string>("stream-name", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Stream name")
                    : new Argument<string>("stream-name", "Stream name");
                arg.HelpName = "string";
                var min = arg.Arity.MinimumNumberOfValues;
                var maxi = arg.Arity.MaximumNumberOfValues;
                min = min == 0 ? 1 : min;
                arg.Arity = new ArgumentArity(min, maxi);
                symbols[1] = arg;
                command.Add(arg);
            }
            {
                var option = new OptionInfo("--instance-label", "Label for IoT Platform instance");
                if (optionFilter == null || optionFilter(option))
                {
                    var opt = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Option<string>("--instance-label", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Label for IoT Platform instance")
                    : new Option<string>("--instance-label", "Label for IoT Platform instance");
                    opt.IsRequired = false;
                    opt.ArgumentHelpName = "string";
                    opt.AllowMultipleArgumentsPerToken = false;
                    opt.AddAlias("-i");
                    symbols[2] = opt;
                    command.Add(opt);
                }
            }
            {
                var option = new OptionInfo("--workspace", "Workspace ID / Name");
                if (optionFilter == null || optionFilter(option))
                {
                    var opt = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Option<string>("--workspace", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Workspace ID / Name")
                    : new Option<string>("--workspace", "Workspace ID / Name");
                    opt.IsRequired = false;
                    opt.ArgumentHelpName = "string";
                    opt.AllowMultipleArgumentsPerToken = false;
                    opt.AddAlias("-w");
                    symbols[3] = opt;
                    command.Add(opt);
                }
            }
            return symbols;
        }


        public static Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamDeleteCommand.Parameters CreateParameters(InvocationContext context, Symbol[] symbols)
        {
            var parseResult = context.BindingContext.ParseResult;
            var result = new Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamDeleteCommand.Parameters
            {
                    StreamGroupName = GetValueForArgument<string>(0, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamDeleteCommand.Parameters.StreamGroupName), parseResult, symbols),
                    StreamName = GetValueForArgument<string>(1, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamDeleteCommand.Parameters.StreamName), parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(2, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamDeleteCommand.Parameters.InstanceLabel), parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(3, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamDeleteCommand.Parameters.Workspace), parseResult, symbols),
            };
            return result;
        }
    }
    public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_StreamGetCommand_Parameters
    {
        public static Symbol[] RegisterSymbols(
            Command command,
            ArgumentParsers? argumentParsers,
            OptionFilter? optionFilter,
            IServiceProvider serviceProvider)
        {
            var symbols = new Symbol[4];
            {
                var arg = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Argument<string>("stream-group-name", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Stream Group name")
                    : new Argument<string>("stream-group-name", "Stream Group name");
                arg.HelpName = "string";
                var min = arg.Arity.MinimumNumberOfValues;
                var maxi = arg.Arity.MaximumNumberOfValues;
                min = min == 0 ? 1 : min;
                arg.Arity = new ArgumentArity(min, maxi);
                symbols[0] = arg;
                command.Add(arg);
            }
            {
                var arg = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Argument<string>("stream-name", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Stream name")
                    : new Argument<string>("stream-name", "Stream name");
                arg.HelpName = "string";
                var min = arg.Arity.MinimumNumberOfValues;
                var maxi = arg.Arity.MaximumNumberOfValues;
                min = min == 0 ? 1 : min;
                arg.Arity = new ArgumentArity(min, maxi);
                symbols[1] = arg;
                command.Add(arg);
            }
            {
                var option = new OptionInfo("--instance-label", "Label for IoT Platform instance");
                if (optionFilter == null || optionFilter(option))
                {
                    var opt = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Option<string>("--instance-label", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Label for IoT Platform instance")
                    : new Option<string>("--instance-label", "Label for IoT Platform instance");
                    opt.IsRequired = false;
                    opt.ArgumentHelpName = "string";
                    opt.AllowMultipleArgumentsPerToken = false;
                    opt.AddAlias("-i");
                    symbols[2] = opt;
                    command.Add(opt);
                }
            }
            {
                var option = new OptionInfo("--workspace", "Workspace ID / Name");
                if (optionFilter == null || optionFilter(option))
                {
                    var opt = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Option<string>("--workspace", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Workspace ID / Name")
                    : new Option<string>("--workspace", "Workspace ID / Name");
                    opt.IsRequired = false;
                    opt.ArgumentHelpName = "string";
                    opt.AllowMultipleArgumentsPerToken = false;
                    opt.AddAlias("-w");
                    symbols[3] = opt;
                    command.Add(opt);
                }
            }
            return symbols;
        }


        public static Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetCommand.Parameters CreateParameters(InvocationContext context, Symbol[] symbols)
        {
            var parseResult = context.BindingContext.ParseResult;
            var result = new Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetCommand.Parameters
            {
                    StreamGroupName = GetValueForArgument<string>(0, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetCommand.Parameters.StreamGroupName), parseResult, symbols),
                    StreamName = GetValueForArgument<string>(1, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetCommand.Parameters.StreamName), parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(2, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetCommand.Parameters.InstanceLabel), parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(3, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetCommand.Parameters.Workspace), parseResult, symbols),
            };
            return result;
        }
    }
    public static class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_StreamGetSecretCommand_Parameters
    {
        public static Symbol[] RegisterSymbols(
            Command command,
            ArgumentParsers? argumentParsers,
            OptionFilter? optionFilter,
            IServiceProvider serviceProvider)
        {
            var symbols = new Symbol[4];
            {
                var arg = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Argument<string>("stream-group-name", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Stream Group name")
                    : new Argument<string>("stream-group-name", "Stream Group name");
                arg.HelpName = "string";
                var min = arg.Arity.MinimumNumberOfValues;
                var maxi = arg.Arity.MaximumNumberOfValues;
                min = min == 0 ? 1 : min;
                arg.Arity = new ArgumentArity(min, maxi);
                symbols[0] = arg;
                command.Add(arg);
            }
            {
                var arg = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Argument<string>("stream-name", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Stream name")
                    : new Argument<string>("stream-name", "Stream name");
                arg.HelpName = "string";
                var min = arg.Arity.MinimumNumberOfValues;
                var maxi = arg.Arity.MaximumNumberOfValues;
                min = min == 0 ? 1 : min;
                arg.Arity = new ArgumentArity(min, maxi);
                symbols[1] = arg;
                command.Add(arg);
            }
            {
                var option = new OptionInfo("--instance-label", "Label for IoT Platform instance");
                if (optionFilter == null || optionFilter(option))
                {
                    var opt = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Option<string>("--instance-label", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Label for IoT Platform instance")
                    : new Option<string>("--instance-label", "Label for IoT Platform instance");
                    opt.IsRequired = false;
                    opt.ArgumentHelpName = "string";
                    opt.AllowMultipleArgumentsPerToken = false;
                    opt.AddAlias("-i");
                    symbols[2] = opt;
                    command.Add(opt);
                }
            }
            {
                var option = new OptionInfo("--workspace", "Workspace ID / Name");
                if (optionFilter == null || optionFilter(option))
                {
                    var opt = argumentParsers is not null && argumentParsers.TryGet<string>(out var parser)
                    ? new Option<string>("--workspace", new ParseArgument<string>(parser.ParseArgumentAdapted), isDefault: false, description: "Workspace ID / Name")
                    : new Option<string>("--workspace", "Workspace ID / Name");
                    opt.IsRequired = false;
                    opt.ArgumentHelpName = "string";
                    opt.AllowMultipleArgumentsPerToken = false;
                    opt.AddAlias("-w");
                    symbols[3] = opt;
                    command.Add(opt);
                }
            }
            return symbols;
        }


        public static Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetSecretCommand.Parameters CreateParameters(InvocationContext context, Symbol[] symbols)
        {
            var parseResult = context.BindingContext.ParseResult;
            var result = new Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetSecretCommand.Parameters
            {
                    StreamGroupName = GetValueForArgument<string>(0, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetSecretCommand.Parameters.StreamGroupName), parseResult, symbols),
                    StreamName = GetValueForArgument<string>(1, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetSecretCommand.Parameters.StreamName), parseResult, symbols),
                    InstanceLabel = GetValueForOptionNullable<string>(2, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetSecretCommand.Parameters.InstanceLabel), parseResult, symbols),
                    Workspace = GetValueForOptionNullable<string>(3, nameof(Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.StreamGetSecretCommand.Parameters.Workspace), parseResult, symbols),
            };
            return result;
        }
    }
}
