/*
 * Registers the data gateway stream settings as System.CommandLine options and builds a stream
 * group command's Parameters object from a parse result. RegisterSymbols walks sixteen option
 * blocks in a fixed order. Each block asks the optional filter whether to include the option,
 * builds it with either a type-matched custom parser or the built-in conversion, adds it to the
 * command and stores it at its own slot in the returned array. CreateParameters reads three values
 * from the invocation's parse result by slot index and property name, so those indices must match
 * the slots of the symbols array the caller passes in.
 */
#nullable enable
using global::System.CommandLine;

namespace Zenbedex.System.CommandLine.Generated
{
#pragma warning disable IDE0130
  static partial class AssemblyCommandParameters_belbezo
  {
    public static partial class Evvano_IotPlatform_Cli_App_Commands_DataFlows_StreamGroups_StreamGroupGetSecretCommand_Parameters
    {
      /// <summary>
      /// Builds a fresh Parameters object for one invocation. StreamGroupName is read as a
      /// positional argument from slot 0, and InstanceLabel and Workspace are read as options from
      /// slots 1 and 2. Each lookup gets the slot index, the property name, the shared parse result
      /// and the symbols array. If the symbols array was registered in a different order, values
      /// would bind to the wrong properties.
      /// </summary>
      public static global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups.StreamGroupGetSecretCommand.Parameters CreateParameters (global::System.CommandLine.Invocation.InvocationContext context, global::System.CommandLine.Symbol[] symbols)
      {
        // The parse result is read once from the binding context and shared by all three lookups,
        // so every value comes from the same parse of the command line.
        var parseResult = context.BindingContext.ParseResult;
        return new global::Evvano.IotPlatform.Cli.App.Commands.DataFlows.StreamGroups.StreamGroupGetSecretCommand.Parameters()
        {
          // The indices 0, 1 and 2 follow the declaration order of the three values. Changing the
          // order here or in the registration would move a value into the wrong property.
          // StreamGroupName uses the non-nullable String type argument, while the two options use
          // String?, so they can hold null.
          StreamGroupName = GetValueForArgument<global::System.String>(0, "StreamGroupName", parseResult, symbols),
          InstanceLabel = GetValueForOptionNullable<global::System.String?>(1, "InstanceLabel", parseResult, symbols),
          Workspace = GetValueForOptionNullable<global::System.String?>(2, "Workspace", parseResult, symbols),
        };
      }
    }
    public static partial class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_DataGatewayParametersBase
    {
      /// <summary>
      /// Creates the data gateway options, adds each one that passes optionFilter to the command,
      /// and returns them in a fixed-layout array. The array is the symbols input that a
      /// CreateParameters method reads by index. argumentParsers may be null, in which case every
      /// option uses the library's default conversion for its value type. optionFilter may also be
      /// null, in which case all sixteen options are registered.
      /// </summary>
      public static global::System.CommandLine.Symbol[] RegisterSymbols (global::System.CommandLine.Command command, global::Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers, global::Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter, global::System.IServiceProvider serviceProvider)
      {
        // The array has one slot for each of the sixteen option blocks below, and each block
        // writes only its own slot. A slot whose option the filter rejects stays null and later
        // slots do not shift. For example, if --gateway-priority is filtered out, symbols[2] is
        // null and --gateway-message-compression still lands in symbols[3].
        var symbols = new global::System.CommandLine.Symbol[16];
        {
          // The OptionInfo is built before any Option exists, so the filter can decide from the
          // option name and description alone.
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--gateway-enabled", "Enable or disable this stream on the data gateway. Accepts true or false. Omit to leave unchanged.", null);
          // A null filter accepts every option. A filter that returns false skips this whole
          // block, including command.Add, so the option is neither parseable nor shown in help.
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.Boolean?> optionBuilder;
            // Custom parsers are looked up by value type, not by option name. A parser registered
            // for bool? is therefore used by all five bool? options in this method.
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.Boolean?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Enable or disable this stream on the data gateway. Accepts true or false. Omit to leave unchanged.";
              // With isDefault set to false, the custom parser runs only when the option appears
              // on the command line and is not used to supply a value for an omitted option. The
              // nullable Boolean type lets an omitted option leave the value null, which matches
              // the "omit to leave unchanged" help text.
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              // isRequired is the literal false, so this check always passes and IsRequired is set
              // to false. The same pattern repeats in every block and in both branches.
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              // Without a custom parser, the option relies on the built-in System.CommandLine
              // conversion for bool?.
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, "Enable or disable this stream on the data gateway. Accepts true or false. Omit to leave unchanged.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            // Turning off AllowMultipleArgumentsPerToken means each occurrence of the option takes
            // a single value token.
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            // Slot 0 is stored before the option is added to the command. Both happen only when
            // the filter accepted the option.
            symbols[0] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--gateway-iot-hub-access-path", "IoT Hub access path used by the data gateway.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            // The value type is a nullable IotHubAccessPath, so the custom parser lookup below
            // searches for a parser of that exact nullable type.
            global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.IotHubAccessPath?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.IotHubAccessPath?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "IoT Hub access path used by the data gateway.";
              optionBuilder = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.IotHubAccessPath?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.IotHubAccessPath?>(optionInfo.Name, "IoT Hub access path used by the data gateway.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            // FromAmong limits accepted tokens to Auto, File and Telemetry. It is called after
            // either branch, so the restriction applies whichever parser built the option. A token
            // such as Foo produces a parse error instead of reaching conversion.
            optionBuilder.FromAmong("Auto", "File", "Telemetry");
            // The help name repeats the FromAmong values. If a value is added to or removed from
            // FromAmong, this string must be updated to match, or help will show a different set
            // from what parsing accepts.
            optionBuilder.ArgumentHelpName = "Auto|File|Telemetry";
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[1] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--gateway-priority", "Data gateway stream priority, from 0 to 10.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.Int32?> optionBuilder;
            // Int32? options share one type-keyed custom parser if one is registered. That covers
            // this option, both buffer size options and the packaging size option.
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.Int32?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Data gateway stream priority, from 0 to 10.";
              optionBuilder = new global::System.CommandLine.Option<global::System.Int32?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.Int32?>(optionInfo.Name, "Data gateway stream priority, from 0 to 10.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            // The 0 to 10 range appears only in the description text. This block attaches no
            // validator, so the value is whatever the chosen parser yields for an Int32?.
            optionBuilder.ArgumentHelpName = "integer";
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[2] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--gateway-message-compression", "Message compression used by the data gateway.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.MessageCompression?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.MessageCompression?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Message compression used by the data gateway.";
              optionBuilder = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.MessageCompression?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.MessageCompression?>(optionInfo.Name, "Message compression used by the data gateway.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            // Only None and BrotliFastest are accepted as tokens. As with the access path, the
            // help name on the next line must list the same values.
            optionBuilder.FromAmong("None", "BrotliFastest");
            optionBuilder.ArgumentHelpName = "None|BrotliFastest";
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[3] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          // The durable flag has the same bool? shape as --gateway-enabled. It stays null when
          // omitted, so the setting can be left as it is.
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--gateway-durable", "Enable or disable durable buffering on the data gateway. Accepts true or false.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.Boolean?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.Boolean?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Enable or disable durable buffering on the data gateway. Accepts true or false.";
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, "Enable or disable durable buffering on the data gateway. Accepts true or false.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[4] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          // This option sets the size limit, and --without-gateway-buffer-max-size below removes
          // it. The description forbids combining it with the dedicated buffer option, but nothing
          // in this method enforces that, so both options can appear on one command line as far as
          // registration is concerned.
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--gateway-buffer-max-size-mib", "Enable the data gateway buffer size limit and set its size in MiB. Cannot be combined with a dedicated device stream buffer.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.Int32?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.Int32?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Enable the data gateway buffer size limit and set its size in MiB. Cannot be combined with a dedicated device stream buffer.";
              optionBuilder = new global::System.CommandLine.Option<global::System.Int32?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.Int32?>(optionInfo.Name, "Enable the data gateway buffer size limit and set its size in MiB. Cannot be combined with a dedicated device stream buffer.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            optionBuilder.ArgumentHelpName = "integer";
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            // Slot 5 holds the size-limit option and slot 6 holds its "without" partner. Each
            // enable/disable pair sits in adjacent slots, in the order in which the blocks are
            // written.
            symbols[5] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          // The disabling option is a separate bool? option rather than a special value of the
          // size option. This keeps "leave unchanged" (both null) apart from "remove the limit".
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--without-gateway-buffer-max-size", "Disable the data gateway buffer size limit.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.Boolean?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.Boolean?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Disable the data gateway buffer size limit.";
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, "Disable the data gateway buffer size limit.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[6] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          // The value type is TimeSpan?. When argumentParsers supplies a TimeSpan? parser, that
          // parser converts tokens such as the "1h" in the description. Otherwise the built-in
          // conversion is used.
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--gateway-message-ttl", "Enable data gateway message time-to-live and set its duration, e.g. 1h or 2d3h.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.TimeSpan?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.TimeSpan?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Enable data gateway message time-to-live and set its duration, e.g. 1h or 2d3h.";
              optionBuilder = new global::System.CommandLine.Option<global::System.TimeSpan?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.TimeSpan?>(optionInfo.Name, "Enable data gateway message time-to-live and set its duration, e.g. 1h or 2d3h.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            // "TimeSpan" is only the placeholder shown in help. It has no effect on which token
            // formats are accepted.
            optionBuilder.ArgumentHelpName = "TimeSpan";
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[7] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          // This option pairs with --gateway-message-ttl in slots 7 and 8. A null value means the
          // option was omitted.
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--without-gateway-message-ttl", "Disable data gateway message time-to-live.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.Boolean?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.Boolean?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Disable data gateway message time-to-live.";
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, "Disable data gateway message time-to-live.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[8] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          // The dedicated buffer size option mirrors the gateway buffer size option at slot 5. The
          // mutual exclusion described in both texts exists only in the help text here.
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--gateway-dedicated-buffer-max-size-mib", "Enable a dedicated device stream buffer and set its maximum size in MiB. Cannot be combined with a gateway buffer size limit.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.Int32?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.Int32?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Enable a dedicated device stream buffer and set its maximum size in MiB. Cannot be combined with a gateway buffer size limit.";
              optionBuilder = new global::System.CommandLine.Option<global::System.Int32?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.Int32?>(optionInfo.Name, "Enable a dedicated device stream buffer and set its maximum size in MiB. Cannot be combined with a gateway buffer size limit.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            optionBuilder.ArgumentHelpName = "integer";
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[9] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          // This option disables the dedicated buffer and sits in slot 10, next to its size option
          // in slot 9.
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--without-gateway-dedicated-buffer", "Disable the dedicated device stream buffer.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.Boolean?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.Boolean?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Disable the dedicated device stream buffer.";
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, "Disable the dedicated device stream buffer.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[10] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          // The description says this option needs --gateway-message-packaging-max-size-mib and
          // only supports the Auto or File access paths. Neither dependency is checked in this
          // method, so any check would have to happen after parsing.
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--gateway-message-packaging-max-interval", "Enable gateway message packaging and set its maximum batch interval, e.g. 5m. Requires the maximum batch size. Supported with Auto or File access paths.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.TimeSpan?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.TimeSpan?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Enable gateway message packaging and set its maximum batch interval, e.g. 5m. Requires the maximum batch size. Supported with Auto or File access paths.";
              optionBuilder = new global::System.CommandLine.Option<global::System.TimeSpan?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.TimeSpan?>(optionInfo.Name, "Enable gateway message packaging and set its maximum batch interval, e.g. 5m. Requires the maximum batch size. Supported with Auto or File access paths.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            optionBuilder.ArgumentHelpName = "TimeSpan";
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[11] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          // The packaging size option sits in slot 12, after the interval option in slot 11. Both
          // are needed together according to the descriptions.
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--gateway-message-packaging-max-size-mib", "Maximum packaged batch size in MiB. Requires the maximum batch interval.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.Int32?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.Int32?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Maximum packaged batch size in MiB. Requires the maximum batch interval.";
              optionBuilder = new global::System.CommandLine.Option<global::System.Int32?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.Int32?>(optionInfo.Name, "Maximum packaged batch size in MiB. Requires the maximum batch interval.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            optionBuilder.ArgumentHelpName = "integer";
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[12] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          // This option disables message packaging and fills slot 13, completing the last
          // enable/disable group before the shared instance and workspace options.
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--without-gateway-message-packaging", "Disable data gateway message packaging.", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.Boolean?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.Boolean?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Disable data gateway message packaging.";
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.Boolean?>(optionInfo.Name, "Disable data gateway message packaging.");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            symbols[13] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          // The instance label and workspace options in slots 14 and 15 come after all the gateway
          // options. They use String? and custom parsers keyed by String?, so both share one
          // parser if one is registered.
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.String?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.String?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Label for IoT Platform instance";
              optionBuilder = new global::System.CommandLine.Option<global::System.String?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.String?>(optionInfo.Name, "Label for IoT Platform instance");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            optionBuilder.ArgumentHelpName = "string";
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            // The -i alias lets the short form reach the same option object. It is added only when
            // the filter accepted --instance-label.
            optionBuilder.AddAlias("-i");
            symbols[14] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        {
          var optionInfo = new global::Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name", null);
          if (optionFilter is null || optionFilter(optionInfo))
          {
            global::System.CommandLine.Option<global::System.String?> optionBuilder;
            if (argumentParsers is not null && argumentParsers.TryGet<global::System.String?>(out var argumentParser))
            {
              bool? isRequired = false;
              string? description = "Workspace ID / Name";
              optionBuilder = new global::System.CommandLine.Option<global::System.String?>(optionInfo.Name, argumentParser.ParseArgumentAdapted!, false, description);
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            else
            {
              optionBuilder = new global::System.CommandLine.Option<global::System.String?>(optionInfo.Name, "Workspace ID / Name");
              bool? isRequired = false;
              if (isRequired!=null)
                optionBuilder.IsRequired = (bool)isRequired;
            }
            optionBuilder.ArgumentHelpName = "string";
            optionBuilder.AllowMultipleArgumentsPerToken = false;
            // The -w alias works like -i above. Because the alias is added only when the filter
            // accepted --workspace, filtering out --workspace also removes -w.
            optionBuilder.AddAlias("-w");
            symbols[15] = optionBuilder;
            command.Add(optionBuilder);
          }
        }
        // The returned array always has sixteen entries. Any entry may be null if the filter
        // rejected it, so callers reading by index need to handle null slots.
        return symbols;
      }
    }
  }
#pragma warning restore IDE0130    
}
