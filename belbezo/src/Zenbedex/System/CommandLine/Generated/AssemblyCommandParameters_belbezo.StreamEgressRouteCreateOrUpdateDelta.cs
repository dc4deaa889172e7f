/*
 * Builds the command-line surface for creating or updating a stream egress route that writes to a
 * Delta target. The single entry point, RegisterSymbols, attaches positional arguments and options
 * to a command that the caller passes in. It also returns the same symbols in a fixed-size array,
 * so callers can find each one by position. Two optional inputs shape the result: an
 * ArgumentParsers registry that can swap in a custom parse delegate per value type, and an
 * OptionFilter that can drop options before they are added. The three positional arguments are
 * always added; each of the fourteen options is added only when the filter allows it.
 */
using System;
using System.Linq;
using System.CommandLine;
using System.CommandLine.Parsing;
using Zenbedex.System.CommandLine.Commands;
using Microsoft.Extensions.DependencyInjection;
using Zenbedex.System.CommandLine;
using System.ComponentModel;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine;
using Evvano.IotPlatform.Cli.App.Commands.Devices;
using Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;
using Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes;
using Evvano.IotPlatform.Cli.App.Commands.Workspaces;
using Evvano.IotPlatform.Cli.App;
using Microsoft.Extensions.Logging;
using Evvano.ServiceSdk;
using System.CommandLine.IO;
using System.Text.RegularExpressions;
using System.CommandLine.Builder;
using System.Security;
using System.Net.Http;
using Microsoft.Extensions.Options;
using System.IO;
namespace Zenbedex.System.CommandLine.Generated
{
internal static partial class AssemblyCommandParameters_belbezo
{
    public static partial class Evvano_IotPlatform_Cli_App_Commands_DataFlows_Streams_EgressRoutes_StreamEgressRouteCreateOrUpdateDeltaCommand_Parameters
    {
        /// <summary>
        /// Registers the route's parameters on the command and returns them as an array of 17
        /// slots. Slots 0–2 hold the arguments stream-group-name, stream-name and
        /// egress-route-name, in that order, which is also the order a user types them. Slots 3–16
        /// hold the options. The command and the array receive the same instances in the same
        /// order. serviceProvider is accepted but not read here. With null argumentParsers, every
        /// symbol uses the library's built-in conversion for its type; with a null optionFilter,
        /// all options are registered.
        /// </summary>
        public static global::System.CommandLine.Symbol[] RegisterSymbols(
            global::System.CommandLine.Command command,
            Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers? argumentParsers,
            Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter? optionFilter,
            global::System.IServiceProvider? serviceProvider)
        {
            // The size is fixed at 17 whatever the filter decides. A slot whose option was
            // rejected by optionFilter is never assigned, so it stays null. Code that walks the
            // returned array must allow for null entries. It must not assume that position i
            // always holds a live symbol.
            global::System.CommandLine.Symbol[] symbols = new global::System.CommandLine.Symbol[17];
            {
                
                    // Positional argument 0. Its name is used for help text and binding, not typed
                    // by the user. It is added without consulting optionFilter, so it cannot be
                    // filtered away.
                    string parameterName = "stream-group-name";
                    var desc = "Stream Group name";
                    global::System.CommandLine.Argument<string> symbol;
                    Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string>? parser;
                    // Asks the registry for a parser keyed on the exact value type, here string.
                    // The && short-circuits, so a null registry never reaches TryGet, and parser
                    // is only read on the true branch where TryGet assigned it.
                    if (argumentParsers != null && argumentParsers.TryGet<string>(out parser))
                    {
                        // Passes the found parser's ParseArgumentAdapted as the parse delegate, so
                        // that delegate, not the library's default string conversion, produces the
                        // argument's value and any parse error.
                        symbol = new global::System.CommandLine.Argument<string>(parameterName, parser.ParseArgumentAdapted, description: desc);
                    }
                    else
                    {
                        // No custom parser: the library converts the token itself, which for
                        // string means the raw token text.
                        symbol = new global::System.CommandLine.Argument<string>(parameterName, description: desc);
                    }
                    // Sets the placeholder shown for this argument in usage and help output.
                    symbol.HelpName = "string";
                    
                // Reads the arity the constructor chose, so the next step can raise the minimum
                // without losing the maximum.
                var minVal = symbol.Arity.MinimumNumberOfValues;
                var maxVal = symbol.Arity.MaximumNumberOfValues;
                                    // Forces at least one value: a minimum of 0 becomes 1, and any
                                    // higher minimum is kept. Example: a default arity of (0, 1)
                                    // becomes (1, 1), so leaving the argument out is a parse error
                                    // instead of a null name; a default of (1, 1) stays (1, 1).
                                    var defaultMin = minVal == 0 ? 1 : minVal;
                        minVal = defaultMin;
                    // ArgumentArity is replaced as a whole value rather than edited in place,
                    // pairing the adjusted minimum with the original maximum.
                    symbol.Arity = new global::System.CommandLine.ArgumentArity(minVal, maxVal);
                // Stores the argument at its fixed slot before adding it to the command. Array
                // order and command order match for the three arguments.
                symbols[0] = symbol;
                // Adding to the command is what makes the parser see the argument. Order matters
                // for positional arguments: this one binds the first positional token.
                command.Add(symbol);
            }
            {
                
                    // Positional argument 1, built exactly like argument 0. Because it is added
                    // second, it binds the second positional token.
                    string parameterName = "stream-name";
                    var desc = "Stream name";
                    global::System.CommandLine.Argument<string> symbol;
                    Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string>? parser;
                    if (argumentParsers != null && argumentParsers.TryGet<string>(out parser))
                    {
                        symbol = new global::System.CommandLine.Argument<string>(parameterName, parser.ParseArgumentAdapted, description: desc);
                    }
                    else
                    {
                        symbol = new global::System.CommandLine.Argument<string>(parameterName, description: desc);
                    }
                    symbol.HelpName = "string";
                    
                var minVal = symbol.Arity.MinimumNumberOfValues;
                var maxVal = symbol.Arity.MaximumNumberOfValues;
                                    var defaultMin = minVal == 0 ? 1 : minVal;
                        minVal = defaultMin;
                    symbol.Arity = new global::System.CommandLine.ArgumentArity(minVal, maxVal);
                // Slot 1 of the returned array; the caller's mapping of names to array positions
                // depends on this fixed index.
                symbols[1] = symbol;
                command.Add(symbol);
            }
            {
                
                    // Positional argument 2, the last one. The route name binds the third
                    // positional token; all three are required because of the minimum-arity
                    // adjustment below.
                    string parameterName = "egress-route-name";
                    var desc = "Egress Route name";
                    global::System.CommandLine.Argument<string> symbol;
                    Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string>? parser;
                    if (argumentParsers != null && argumentParsers.TryGet<string>(out parser))
                    {
                        symbol = new global::System.CommandLine.Argument<string>(parameterName, parser.ParseArgumentAdapted, description: desc);
                    }
                    else
                    {
                        symbol = new global::System.CommandLine.Argument<string>(parameterName, description: desc);
                    }
                    symbol.HelpName = "string";
                    
                var minVal = symbol.Arity.MinimumNumberOfValues;
                var maxVal = symbol.Arity.MaximumNumberOfValues;
                                    var defaultMin = minVal == 0 ? 1 : minVal;
                        minVal = defaultMin;
                    symbol.Arity = new global::System.CommandLine.ArgumentArity(minVal, maxVal);
                symbols[2] = symbol;
                command.Add(symbol);
            }
            {
                 // Describes the option to the filter before any Option object is built. The
                 // filter sees the long name, the description and an empty string array. Aliases
                 // such as -p are added later, so a filter cannot match on them.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--directory-path", "Path on the target storage where the Delta table will be stored.", new string[] {});
// The filter decides whether this option exists at all. When it returns false, nothing is built or
// added, slot 3 stays null, and the user gets an unknown-token error if they pass
// --directory-path.
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          global::System.CommandLine.Option<string> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string>? parser;
                          // Same type-keyed lookup as for the arguments. Any parser registered for
                          // string is shared by all string symbols in this method; no per-option
                          // parser is chosen.
                          if (argumentParsers != null && argumentParsers.TryGet<string>(out parser))
                          {
                                  bool required;
                                                                    // The custom parser becomes this option's value
                                                                    // converter; its description matches the text given
                                                                    // to the filter above.
                                                                    symbol = new global::System.CommandLine.Option<string>("--directory-path", parser.ParseArgumentAdapted, description: "Path on the target storage where the Delta table will be stored.");
                                                    // required is fixed to false on both branches, so
                                                    // IsRequired is never assigned and the option keeps
                                                    // the library default of not being mandatory.
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            // Built-in conversion path. Under either branch, an
                                                            // absent --directory-path leaves the option's value
                                                            // as the type's default, null for string.
                                                            symbol = new global::System.CommandLine.Option<string>("--directory-path", description: "Path on the target storage where the Delta table will be stored.");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                                                // ArgumentHelpName is the value placeholder in help,
                                                // e.g. "--directory-path <string>".
                                                symbol.ArgumentHelpName = "string";
                                                                        // One occurrence of the option consumes one token.
                                                                        // With "-p a b", only "a" becomes the path; "b" is
                                                                        // left for other symbols or reported as unmatched.
                                                                        symbol.AllowMultipleArgumentsPerToken = false;
                          // The alias -p is registered after the filter check, so it exists only
                          // if the long form passed the filter.
                          symbol.AddAlias("-p");
                          
                              // Slot 3. Written only inside the filter's true branch, which is why
                              // a filtered-out option leaves its slot null.
                              symbols[3] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // The description defines the fallback when --schema is omitted as TextLines.
                 // This method does not apply that fallback: an omitted option yields null for the
                 // nullable enum.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--schema", "Schema of the target Delta Tables. The TextLines schema is used when not specified.", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          // The value type is a nullable SchemaConfig, so "not given" (null) stays
                          // distinct from any real schema choice.
                          global::System.CommandLine.Option<global::System.Nullable<Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.SchemaConfig>> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<global::System.Nullable<Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.SchemaConfig>>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<global::System.Nullable<Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.SchemaConfig>>(out parser))
                          {
                                  bool required;
                                                                    // A registered parser for nullable SchemaConfig
                                                                    // overrides the library's enum conversion. The
                                                                    // FromAmong check added below still applies to the
                                                                    // raw token.
                                                                    symbol = new global::System.CommandLine.Option<global::System.Nullable<Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.SchemaConfig>>("--schema", parser.ParseArgumentAdapted, description: "Schema of the target Delta Tables. The TextLines schema is used when not specified.");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            symbol = new global::System.CommandLine.Option<global::System.Nullable<Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams.EgressRoutes.StreamEgressRouteCreateOrUpdateDeltaCommand.SchemaConfig>>("--schema", description: "Schema of the target Delta Tables. The TextLines schema is used when not specified.");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                                                // Limits accepted tokens to the three listed names.
                                                // Example: "--schema Otel" passes; "--schema
                                                // Parquet" fails validation before any conversion
                                                // result is used.
                                                symbol.FromAmong("Binary", "TextLines", "Otel");
                        // Shows the allowed values directly in help instead of a type name.
                        symbol.ArgumentHelpName = "Binary|TextLines|Otel";
                                                                        symbol.AllowMultipleArgumentsPerToken = false;
                          
                              symbols[4] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // Meant for the Binary schema, but this method adds no check linking it to
                 // --schema. It parses even when --schema is Otel or absent, and any such rule
                 // belongs to whatever reads the values.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--schema-binary-content-type", "Content type of the binary schema.", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          global::System.CommandLine.Option<string> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<string>(out parser))
                          {
                                  bool required;
                                                                    symbol = new global::System.CommandLine.Option<string>("--schema-binary-content-type", parser.ParseArgumentAdapted, description: "Content type of the binary schema.");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            symbol = new global::System.CommandLine.Option<string>("--schema-binary-content-type", description: "Content type of the binary schema.");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                                                symbol.ArgumentHelpName = "string";
                                                                        symbol.AllowMultipleArgumentsPerToken = false;
                          
                              symbols[5] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // Slot 6. It is one of three nullable-bool switches for OpenTelemetry parts.
                 // Nothing here ties them to --schema Otel.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--schema-otel-logs", "Whether or not the OpenTelemetry Logs should be included. The option can be used with \'true\' or \'false\' argument.", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          // Nullable bool lets the reader tell three states apart: absent (null),
                          // explicit true, and explicit false. A plain bool would merge "absent"
                          // with false.
                          global::System.CommandLine.Option<global::System.Nullable<bool>> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<global::System.Nullable<bool>>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<global::System.Nullable<bool>>(out parser))
                          {
                                  bool required;
                                                                    symbol = new global::System.CommandLine.Option<global::System.Nullable<bool>>("--schema-otel-logs", parser.ParseArgumentAdapted, description: "Whether or not the OpenTelemetry Logs should be included. The option can be used with \'true\' or \'false\' argument.");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            // On the fallback branch the description is the
                                                            // second positional constructor argument. For
                                                            // Option<T>(name, description), that is the same as
                                                            // passing it by name on the other branch.
                                                            symbol = new global::System.CommandLine.Option<global::System.Nullable<bool>>("--schema-otel-logs", "Whether or not the OpenTelemetry Logs should be included. The option can be used with \'true\' or \'false\' argument.");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                        // No ArgumentHelpName is set for the bool options, so help uses the
                        // library's own placeholder for them.
                        symbol.AllowMultipleArgumentsPerToken = false;
                          
                              symbols[6] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // Same shape as --schema-otel-logs; it fills slot 7 when it passes the filter.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--schema-otel-metrics", "Whether or not the OpenTelemetry Metrics should be included. The option can be used with \'true\' or \'false\' argument.", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          global::System.CommandLine.Option<global::System.Nullable<bool>> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<global::System.Nullable<bool>>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<global::System.Nullable<bool>>(out parser))
                          {
                                  bool required;
                                                                    symbol = new global::System.CommandLine.Option<global::System.Nullable<bool>>("--schema-otel-metrics", parser.ParseArgumentAdapted, description: "Whether or not the OpenTelemetry Metrics should be included. The option can be used with \'true\' or \'false\' argument.");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            symbol = new global::System.CommandLine.Option<global::System.Nullable<bool>>("--schema-otel-metrics", "Whether or not the OpenTelemetry Metrics should be included. The option can be used with \'true\' or \'false\' argument.");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                        symbol.AllowMultipleArgumentsPerToken = false;
                          
                              symbols[7] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // Same shape as the other OpenTelemetry switches; it fills slot 8 when it passes
                 // the filter.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--schema-otel-traces", "Whether or not the OpenTelemetry Traces should be included. The option can be used with \'true\' or \'false\' argument.", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          global::System.CommandLine.Option<global::System.Nullable<bool>> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<global::System.Nullable<bool>>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<global::System.Nullable<bool>>(out parser))
                          {
                                  bool required;
                                                                    symbol = new global::System.CommandLine.Option<global::System.Nullable<bool>>("--schema-otel-traces", parser.ParseArgumentAdapted, description: "Whether or not the OpenTelemetry Traces should be included. The option can be used with \'true\' or \'false\' argument.");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            symbol = new global::System.CommandLine.Option<global::System.Nullable<bool>>("--schema-otel-traces", "Whether or not the OpenTelemetry Traces should be included. The option can be used with \'true\' or \'false\' argument.");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                        symbol.AllowMultipleArgumentsPerToken = false;
                          
                              symbols[8] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // The description says this is needed for a new route, but required stays false
                 // below. The parser accepts its absence for both create and update, and the
                 // create-time rule is not enforced by anything this method attaches.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--egress-sink-name", "Egress Sink name. (Must be provided for a new Egress Route.)", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          global::System.CommandLine.Option<string> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<string>(out parser))
                          {
                                  bool required;
                                                                    symbol = new global::System.CommandLine.Option<string>("--egress-sink-name", parser.ParseArgumentAdapted, description: "Egress Sink name. (Must be provided for a new Egress Route.)");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            symbol = new global::System.CommandLine.Option<string>("--egress-sink-name", description: "Egress Sink name. (Must be provided for a new Egress Route.)");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                                                symbol.ArgumentHelpName = "string";
                                                                        symbol.AllowMultipleArgumentsPerToken = false;
                          // Short form -k for the sink name.
                          symbol.AddAlias("-k");
                          
                              symbols[9] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // Slot 10: the kind of notification the route sends. The type comes from a
                 // different namespace than the command's own SchemaConfig, so its accepted names
                 // are set explicitly below.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--notification-input", "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          // The nullable enum keeps "leave unchanged" (null) apart from each real
                          // input kind during an update.
                          global::System.CommandLine.Option<global::System.Nullable<Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput>> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<global::System.Nullable<Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput>>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<global::System.Nullable<Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput>>(out parser))
                          {
                                  bool required;
                                                                    symbol = new global::System.CommandLine.Option<global::System.Nullable<Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput>>("--notification-input", parser.ParseArgumentAdapted, description: "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            symbol = new global::System.CommandLine.Option<global::System.Nullable<Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteInput>>("--notification-input", description: "Notification input type. Message notifications - Contains payload and metadata of individual messages. Batch completion notification - Contains a link to the blob prefix in the stream storage where all messages from the batch are stored. Raw - Contains raw payload and metadata as they are coming into the platform. ");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                        // Only these three tokens validate. Example: "-t BatchCompletions" is
                        // accepted; "-t Batch" is rejected even if a custom parser could map it.
                        symbol.FromAmong("Messages", "BatchCompletions", "Raw");
                        symbol.ArgumentHelpName = "Messages|BatchCompletions|Raw";
                                                                        symbol.AllowMultipleArgumentsPerToken = false;
                          // Short form -t. It is registered only when --notification-input passes
                          // the filter.
                          symbol.AddAlias("-t");
                          
                              symbols[10] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // The description gives enabled as the default for new routes, but this method
                 // sets no default. Omitting the option yields null, and turning null into
                 // "enabled" is left to the code that reads it.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--is-enabled", "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option \'--is-enabled false\'.", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          // Nullable bool so an update can leave the current enabled state alone
                          // (null), or set it to true or false.
                          global::System.CommandLine.Option<global::System.Nullable<bool>> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<global::System.Nullable<bool>>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<global::System.Nullable<bool>>(out parser))
                          {
                                  bool required;
                                                                    symbol = new global::System.CommandLine.Option<global::System.Nullable<bool>>("--is-enabled", parser.ParseArgumentAdapted, description: "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option \'--is-enabled false\'.");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            symbol = new global::System.CommandLine.Option<global::System.Nullable<bool>>("--is-enabled", "Specifies whether to enable or disable the routing of notifications to the Egress Sink. By default, the routing of notifications to the Egress Sink is enabled when creating a new Egress Route.To disable it, use the option \'--is-enabled false\'.");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                        // One token per occurrence; e.g. "-e false" reads false as this option's
                        // value.
                        symbol.AllowMultipleArgumentsPerToken = false;
                        // Short form -e.
                        symbol.AddAlias("-e");
                          
                              symbols[11] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // Slot 12: the filter expression is taken as one opaque string. No syntax is
                 // checked here, so a malformed condition parses without error at this stage.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--with-filter", "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition \'starts_with(metadata.deviceId, \'test_\') OR metadata.deviceId = \'my_awesome_device\'\', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like \'test_device_1\', \'my_awesome_device\' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option \'--without-filter\'.", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          global::System.CommandLine.Option<string> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<string>(out parser))
                          {
                                  bool required;
                                                                    // Whatever parser is registered for string is also
                                                                    // used for the filter expression. That parser
                                                                    // therefore sees expression text as well as names
                                                                    // and paths.
                                                                    symbol = new global::System.CommandLine.Option<string>("--with-filter", parser.ParseArgumentAdapted, description: "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition \'starts_with(metadata.deviceId, \'test_\') OR metadata.deviceId = \'my_awesome_device\'\', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like \'test_device_1\', \'my_awesome_device\' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option \'--without-filter\'.");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            symbol = new global::System.CommandLine.Option<string>("--with-filter", "Specifies the condition to filter notifications sent to the Egress Sink. For example, by enabling the next condition \'starts_with(metadata.deviceId, \'test_\') OR metadata.deviceId = \'my_awesome_device\'\', the platform will send to Egress Sink only those notifications, which coming from devices with IDs like \'test_device_1\', \'my_awesome_device\' etc. By default, the filtering is disabled for new routes. To disable already enabled one, use the option \'--without-filter\'.");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                                                symbol.ArgumentHelpName = "string";
                                                                        symbol.AllowMultipleArgumentsPerToken = false;
                          // Short form -f. Expressions containing spaces must be passed as a
                          // single shell token, e.g. quoted, because only one token is consumed
                          // per occurrence.
                          symbol.AddAlias("-f");
                          
                              symbols[12] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // Slot 13: the counterpart to --with-filter. The two are separate options with no
                 // validator between them, so both can appear in one invocation.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--without-filter", "Do not use filtering.", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          // A nullable bool here as well, so null means "not given".
                          global::System.CommandLine.Option<global::System.Nullable<bool>> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<global::System.Nullable<bool>>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<global::System.Nullable<bool>>(out parser))
                          {
                                  bool required;
                                                                    symbol = new global::System.CommandLine.Option<global::System.Nullable<bool>>("--without-filter", parser.ParseArgumentAdapted, description: "Do not use filtering.");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            symbol = new global::System.CommandLine.Option<global::System.Nullable<bool>>("--without-filter", "Do not use filtering.");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                        symbol.AllowMultipleArgumentsPerToken = false;
                        // The alias is a shortened long form rather than a single letter. It is
                        // added after the filter check, like the other aliases.
                        symbol.AddAlias("--without-f");
                          
                              symbols[13] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // Slot 14. The help text asks for a value greater than 0, but the only check
                 // attached here is conversion to int. The range is not enforced by anything
                 // registered in this method.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--partition-count", "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          // The nullable int means "omit to leave unchanged" arrives as null,
                          // distinct from any number typed by the user.
                          global::System.CommandLine.Option<global::System.Nullable<int>> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<global::System.Nullable<int>>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<global::System.Nullable<int>>(out parser))
                          {
                                  bool required;
                                                                    symbol = new global::System.CommandLine.Option<global::System.Nullable<int>>("--partition-count", parser.ParseArgumentAdapted, description: "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            // Without a custom parser, the library's int
                                                            // conversion applies. A token like "abc" becomes a
                                                            // parse error, while "0" or "-3" convert
                                                            // successfully.
                                                            symbol = new global::System.CommandLine.Option<global::System.Nullable<int>>("--partition-count", "Number of partitions for this egress route, where supported by the sink type. Must be greater than 0. Omit to leave unchanged.");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                                                // Help placeholder "integer" instead of the CLR type
                                                // name.
                                                symbol.ArgumentHelpName = "integer";
                                                                        symbol.AllowMultipleArgumentsPerToken = false;
                          
                              symbols[14] = symbol;
                              command.Add(symbol);
}
            }
            {
                 // Slot 15: selects the platform instance by label. It is a plain optional string
                 // with short form -i.
                 var core = new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--instance-label", "Label for IoT Platform instance", new string[] {});
if (optionFilter == null || (optionFilter(core))) 
{
                      
                          global::System.CommandLine.Option<string> symbol;
                          Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string>? parser;
                          if (argumentParsers != null && argumentParsers.TryGet<string>(out parser))
                          {
                                  bool required;
                                                                    symbol = new global::System.CommandLine.Option<string>("--instance-label", parser.ParseArgumentAdapted, description: "Label for IoT Platform instance");
                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }                     
                          else
                          {
                                                            symbol = new global::System.CommandLine.Option<string>("--instance-label", "Label for IoT Platform instance");
                                                    bool required;
                                                                    required = false;
                                                    if (required)
                                  {
                                      symbol.IsRequired = required;
                                  }
                          }
                          
                                                symbol.ArgumentHelpName = "string";
                                                                        symbol.AllowMultipleArgumentsPerToken = false;
                          // Short form -i, only present when --instance-label passes the filter.
                          symbol.AddAlias("-i");
                          
                              symbols[15] = symbol;
                              command.Add(symbol);
}
            }
// The last option builds its OptionInfo inline in the condition instead of in a local, but the
// filter sees the same three inputs: long name, description and an empty string array.
if (optionFilter == null || (optionFilter(new Zenbedex.System.CommandLine.Commands.Parameters.OptionInfo("--workspace", "Workspace ID / Name", new string[] {}))))
            {
                    // The long name lives in a local here. That local is reused for the
                    // constructor, so the filtered name and the registered name cannot drift
                    // apart.
                    string parameterName = "--workspace";
                    var desc = "Workspace ID / Name";
                    global::System.CommandLine.Option<string> symbol;
                    Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParser<string>? parser;
                    if (argumentParsers != null && argumentParsers.TryGet<string>(out parser))
                    {
                        bool isRequired;
                                                // Custom parse path for the workspace value, which
                                                // the description says may be an ID or a name.
                                                // Telling the two apart is up to the parser or a
                                                // later reader; this method does neither.
                                                symbol = new global::System.CommandLine.Option<string>(parameterName, parser.ParseArgumentAdapted, description: desc);
                                                isRequired = false;
                                                if (isRequired)
                        {
                            symbol.IsRequired = isRequired;
                        }
                    }
                    else
                    {
                                                symbol = new global::System.CommandLine.Option<string>(parameterName, description: desc);
                                                bool isRequired;
                                                isRequired = false;
                                                if (isRequired)
                        {
                            symbol.IsRequired = isRequired;
                        }
                    }
                    
                                        symbol.ArgumentHelpName = "string";
                                                            symbol.AllowMultipleArgumentsPerToken = false;
                    // Short form -w.
                    symbol.AddAlias("-w");
                    
                    // Slot 16, the last index of the 17-slot array. Adding another parameter means
                    // enlarging the array on the allocation line, or this assignment pattern will
                    // throw IndexOutOfRangeException.
                    symbols[16] = symbol;
                    command.Add(symbol);
            }
            // Returns the array whatever the filter decided. Filtered-out options appear as null
            // entries, while the three arguments are always present at slots 0–2.
            return symbols;
        }
    }
}
}
