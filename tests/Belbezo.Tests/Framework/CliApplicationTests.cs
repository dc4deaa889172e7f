/*
 * Tests the command-line framework on commands defined here rather than Belbezo's own. Run builds
 * a CliApplication with TestCommands as discovery, plain as the default output, json chosen
 * through -o, and a query option, then runs it in a TestConsole. It returns the exit code and the
 * captured out and error text. The tests check plain and JSON rendering with hidden properties
 * removed, hiding applied to every list item, the compact TimeSpan option, and that a command
 * added explicitly stays top level even when a group also nests it. Text flattens plain output so
 * table layouts compare as one line.
 */
using System.CommandLine;
using System.CommandLine.IO;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Zenbedex.System.CommandLine;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Output;

namespace Belbezo.Tests.Framework;

public class CliApplicationTests
{
    public record Inner(int Size, string Secret);
    public record Item(string Name, string Secret, Inner Inner);

    /// <summary>
    /// Shared by all commands. ListCommand copies it with a with-expression to make a second item.
    /// </summary>
    static readonly Item Sample = new("alpha", "s1", new Inner(3, "s2"));

    class ShowCommand : IHandlingCommand
    {
        /// <summary>
        /// Hides only Inner.Secret inside Inner, so "inner" keeps "size".
        /// </summary>
        public CommandResponse Handle(CancellationToken cancellationToken) => CommandResponse.Output(Sample,
            transformer: OutputTransformer.For(Sample).HideProperty(v => v.Secret).HideProperty(v => v.Inner.Secret));
    }

    class BareCommand : IHandlingCommand
    {
        /// <summary>
        /// Hides every property of Inner, which leaves Inner empty.
        /// </summary>
        public CommandResponse Handle(CancellationToken cancellationToken) => CommandResponse.Output(Sample,
            transformer: OutputTransformer.For(Sample).HideProperty(v => v.Secret).HideProperty(v => v.Inner.Size).HideProperty(v => v.Inner.Secret));
    }

    class ListCommand : IHandlingCommand
    {
        public CommandResponse Handle(CancellationToken cancellationToken)
        {
            List<Item> items = [Sample, Sample with { Name = "beta" }];
            // ForEach hides Secret on each item, but Inner.Secret stays, so the JSON still shows
            // inner.secret.
            return CommandResponse.Output(items, transformer: OutputTransformer.ForEach(items).HideProperty(v => v.Secret));
        }
    }

    class WaitCommand : IHandlingCommand<WaitCommand.Parameters>
    {
        public class Parameters { public TimeSpan Timeout { get; init; } }

        /// <summary>
        /// The string converts implicitly to a CommandResponse, so the output is TimeSpan's
        /// standard text.
        /// </summary>
        public CommandResponse Handle(Parameters parameters, CancellationToken cancellationToken) => parameters.Timeout.ToString();
    }

    /// <summary>
    /// Stands for the generated discovery code: builds the commands as the generated code does.
    /// </summary>
    class TestCommands : ICommandDiscovery
    {
        public static void ConfigureCommands(RootCommand rootCommand, CommandSetup setup)
        {
            // Parameterless commands pass null for both delegates.
            rootCommand.AddCommand(Create<object>("show", typeof(ShowCommand), null!, null!, setup));
            rootCommand.AddCommand(Create<object>("list", typeof(ListCommand), null!, null!, setup));
            rootCommand.AddCommand(Create<object>("bare", typeof(BareCommand), null!, null!, setup));
            rootCommand.AddCommand(Create<WaitCommand.Parameters>("wait", typeof(WaitCommand),
                (command, parsers, _, _) =>
                {
                    // The setup's TimeSpan parser supplies the compact format that
                    // TimeSpanOption_IsParsedInCompactFormat checks.
                    parsers.TryGet<TimeSpan>(out var parser);
                    var option = new Option<TimeSpan>("--timeout", parser!.ParseArgumentAdapted, false, "Timeout");
                    command.AddOption(option);
                    // The create delegate indexes the returned array, so symbols[0] must be this
                    // option.
                    return [option];
                },
                (context, symbols) => new WaitCommand.Parameters { Timeout = context.ParseResult.GetValueForOption((Option<TimeSpan>)symbols[0]) },
                setup));
        }

        /// <summary>
        /// Wraps each command in a HandlingForwardingCommand, taking the parsers, service provider,
        /// exception handler and option filter from the setup.
        /// </summary>
        static Command Create<T>(string name, Type type, Func<Command, Zenbedex.System.CommandLine.Commands.Parameters.ArgumentParsers, Zenbedex.System.CommandLine.Commands.Parameters.OptionFilter, IServiceProvider, Symbol[]> register,
            Func<System.CommandLine.Invocation.InvocationContext, Symbol[], T> create, CommandSetup setup) where T : class
            => new HandlingForwardingCommand<T>(new CommandInfo(name, null, null, [], type), register, create,
                setup.ArgumentParsers, setup.ServiceProvider, setup.ExceptionHandler, setup.OptionFilter);
    }

    static async Task<(int ExitCode, string Out, string Error)> Run(params string[] args)
    {
        var console = new TestConsole();
        var exitCode = await CliApplication.Create()
            .ConfigureCommands(options => options.UseDiscovery<TestCommands>())
            .ConfigureOutput(options =>
            {
                // Plain is used when -o is not given. Adding the query option also adds --query to
                // every command.
                options.AddPlain("plain", isDefault: true);
                options.AddJson("json");
                options.UseOutputOption = true;
                options.OutputOptionAlias = "o";
                options.UseQueryOption = true;
            })
            .InvokeAsync(args, console);
        return (exitCode, console.Out.ToString()!, console.Error.ToString()!);
    }

    /// <summary>
    /// Plain output without colour codes and with whitespace collapsed.
    /// </summary>
    static string Text(string output) => Regex.Replace(Regex.Replace(output, @"\x1b\[[0-9;]*m", ""), @"\s+", " ").Trim();

    [Fact]
    public async Task Model_IsRenderedAsPlainTextAndAsJson_WithHiddenPropertiesRemoved()
    {
        var plain = await Run("show");
        Assert.Equal(0, plain.ExitCode);
        // After Text, the plain rendering "name : alpha" and the nested "inner" block reduce to
        // one line without Secret or Inner.Secret.
        Assert.Equal("name : alpha inner : size : 3", Text(plain.Out));

        var json = await Run("show", "-o", "json");
        // DeepEquals ignores formatting and key order. Property names appear in camel case.
        Assert.True(JsonNode.DeepEquals(JsonNode.Parse("""{"name":"alpha","inner":{"size":3}}"""), JsonNode.Parse(json.Out)));

        // A parent left empty by hiding goes too, found under its JSON name.
        var bare = await Run("bare", "-o", "json");
        Assert.True(JsonNode.DeepEquals(JsonNode.Parse("""{"name":"alpha"}"""), JsonNode.Parse(bare.Out)));
    }

    [Fact]
    public async Task PropertyHiddenForEach_IsRemovedFromEveryListItem()
    {
        var json = await Run("list", "-o", "json");
        Assert.True(JsonNode.DeepEquals(JsonNode.Parse("""[{"name":"alpha","inner":{"size":3,"secret":"s2"}},{"name":"beta","inner":{"size":3,"secret":"s2"}}]"""), JsonNode.Parse(json.Out)));

        var plain = await Run("list");
        // The plain list shows only the name column here, with one row per item.
        Assert.Equal("name alpha beta", Text(plain.Out));
    }

    [Fact]
    public async Task TimeSpanOption_IsParsedInCompactFormat()
    {
        // "2d16h" is 2 days and 16 hours, which TimeSpan prints as "2.16:00:00".
        Assert.Equal("2.16:00:00", (await Run("wait", "--timeout", "2d16h")).Out.Trim());

        var invalid = await Run("wait", "--timeout", "soon");
        Assert.Equal(1, invalid.ExitCode);
        // A refused value gives exit code 1 and a message on the error stream that names the
        // option.
        Assert.Contains("--timeout: Value is not a valid time span", invalid.Error);

        // Values beyond the range of a number or of a time span are refused the same way.
        foreach (var tooLarge in new[] { "99999999999d", "20000000d" })
        {
            // 20000000 days is above TimeSpan.MaxValue, which is about 10.7 million days.
            var refused = await Run("wait", "--timeout", tooLarge);
            Assert.Equal(1, refused.ExitCode);
            Assert.Contains("--timeout: Value is not a valid time span", refused.Error);
        }
    }

    /// <summary>
    /// Nests NestedCommand under GroupCommand, so help would show it only inside the group unless
    /// it is also added at top level.
    /// </summary>
    [NestedCommand<NestedCommand>]
    class GroupCommand : ICommandGroup;

    class NestedCommand : IHandlingCommand
    {
        public CommandResponse Handle(CancellationToken cancellationToken) => 0;
    }

    /// <summary>
    /// Stands for this assembly's generated discovery: adds each top-level command by its type name.
    /// </summary>
    class AssemblyDefaultCommandDiscovery_Belbezo_Tests
    {
        public static void ConfigureCommands(RootCommand rootCommand, CommandSetup setup)
        {
            foreach (var type in setup.TopLevelCommands)
            {
                // Adds a plain Command named after each top-level type, so the root help lists
                // exactly those names.
                rootCommand.AddCommand(new Command(type.Name));
            }
        }
    }

    [Fact]
    public async Task ExplicitCommand_IsTopLevel_WhetherAddedBeforeOrAfterItsGroup()
    {
        // Both orders of adding the command and the group are tried, and both must give the same
        // result.
        foreach (Action<CommandsOptions> add in new Action<CommandsOptions>[]
        {
            options => options.AddCommand<NestedCommand>().AddCommandGroup<GroupCommand>(),
            options => options.AddCommandGroup<GroupCommand>().AddCommand<NestedCommand>(),
        })
        {
            var console = new TestConsole();
            await CliApplication.Create().ConfigureCommands(add).InvokeAsync(["--help"], console);
            // The name appears in root help only if NestedCommand is among setup.TopLevelCommands.
            Assert.Contains(nameof(NestedCommand), console.Out.ToString());
        }
    }
}
