/*
 * Runs the CLI through BelbezoRun and checks help text, the empty instance list and parameter
 * error messages. The help test runs every group in CommandGroups with "--help" at once on one
 * BelbezoRun. It reduces each "Commands:" section to a comma-joined string with ListedCommands and
 * compares the whole map with the table. So adding, removing or reordering any command fails until
 * the table is updated. The error tests expect exit code 1 and read stderr through
 * BelbezoRun.Flat.
 */
namespace Belbezo.Tests.Cli;

public class ProgramTests
{
    /// <summary>
    /// Every command group with what its help lists: the root under its help categories.
    /// </summary>
    private static readonly Dictionary<string, string> CommandGroups = new()
    {
        [""] = "Data Flows: stream-group, Data Flows: stream, Data Flows: egress-sink, Devices: device, "
            + "Device Provisioning: provisioning-operation, Device Provisioning: provisioning-token, Device Provisioning: registration-token, "
            + "Other: login, Other: logout, Other: instance, Other: rbac, Other: workspace, Admin: admin",
        ["stream-group"] = "get, create-or-update, delete, get-secret, list",
        ["stream"] = "get, create-or-update, delete, get-secret, list, egress-route",
        ["stream egress-route"] = "get, list, delete, create-or-update",
        ["stream egress-route create-or-update"] = "service-bus, delta, event-hub, open-telemetry, platform-stream, sql",
        ["egress-sink"] = "get, delete, get-secret, list, list-routes, create-or-update",
        ["egress-sink create-or-update"] = "service-bus, event-hub, open-telemetry, platform-stream, sql, delta",
        ["egress-sink create-or-update delta"] = "azure-blob",
        ["egress-sink create-or-update sql"] = "postgre",
        ["provisioning-operation"] = "list, approve, cancel, get",
        ["provisioning-token"] = "create, get, list, regenerate",
        ["registration-token"] = "create, revoke",
        ["device"] = "delete",
        ["instance"] = "show, list, forget, use, account",
        ["instance account"] = "use, forget",
        ["rbac"] = "list, create, delete, entra-id",
        ["rbac entra-id"] = "assign",
        ["workspace"] = "create, delete, disable, enable, get, list, update, use, storage",
        ["workspace storage"] = "generate-secure-uri",
        ["admin"] = "ingress-partitioning",
        ["admin ingress-partitioning"] = "partition",
        ["admin ingress-partitioning partition"] = "get",
    };

    [Fact]
    public async Task Help_lists_every_command_of_every_group()
    {
        using var belbezo = new BelbezoRun();

        // All groups run at the same time against the same BelbezoRun, so RunAsync must handle
        // concurrent calls.
        var listed = await Task.WhenAll(CommandGroups.Keys.Select(async group =>
        {
            // The root key "" splits into no words, so the root runs as just "--help", while
            // "stream egress-route" becomes two arguments before "--help".
            var (exitCode, stdout, _) = await belbezo.RunAsync([.. group.Split(' ', StringSplitOptions.RemoveEmptyEntries), "--help"]);
            Assert.Equal(0, exitCode);
            return (group, commands: ListedCommands(stdout));
        }));

        // Both sides are whole dictionaries, so a missing or extra group, or a wrong list in any
        // group, fails here.
        Assert.Equal(CommandGroups, listed.ToDictionary(g => g.group, g => g.commands));
    }

    [Fact]
    public async Task Instance_list_on_an_empty_configuration_prints_an_empty_list()
    {
        using var belbezo = new BelbezoRun();

        var (exitCode, stdout, stderr) = await belbezo.RunAsync("instance", "list");

        Assert.Equal(0, exitCode);
        // Trim drops the trailing newline, so stdout must hold nothing but this message.
        Assert.Equal("List is empty.", stdout.Trim());
        Assert.Empty(stderr);
    }

    [Fact]
    public async Task Login_with_a_service_account_id_but_no_secret_is_a_parameter_error()
    {
        using var belbezo = new BelbezoRun();

        const string error = "All or none of the following properties must be set: --service-account-id, --service-account-secret. No value found for: --service-account-secret.";
        // The option is typed as --sa-id, yet the expected message names --service-account-id, so
        // the error text uses the option's full name.
        var (exitCode, _, stderr) = await belbezo.RunAsync("login", "--sa-id", "X");

        Assert.Equal(1, exitCode);
        Assert.Equal(error, BelbezoRun.Flat(stderr).Trim());
        // A query applies to a command's result, never to its error.
        Assert.Equal(error, (await belbezo.FailsAsync("login", "--sa-id", "X", "--query", "$.x")).Trim());
    }

    /// <summary>
    /// A label the user gave is shown as typed, braces included, with and without option names
    /// filled into the message.
    /// </summary>
    [Theory]
    [InlineData("workspace get -i {x}", "Instance '{x}' not configured. See 'belbezo login --help' to configure it.")]
    [InlineData("login -i {x}", "Instance '{x}' not configured. Specify parameter '--instance-uri' to configure it.")]
    public async Task A_label_with_braces_is_shown_in_the_parameter_error(string args, string error)
    {
        using var belbezo = new BelbezoRun();

        // Splitting on single spaces keeps "{x}" as one argument, braces and all.
        var (exitCode, _, stderr) = await belbezo.RunAsync(args.Split(' '));

        Assert.Equal(1, exitCode);
        Assert.Equal(error, BelbezoRun.Flat(stderr).Trim());
    }

    /// <summary>
    /// The "Commands:" section of a help text as "name" or "Category: name" items, aliases left out.
    /// </summary>
    private static string ListedCommands(string help)
    {
        var items = new List<string>();
        var category = "";
        // Skip(1) drops the "Commands:" heading itself, and TakeWhile stops before the options
        // section. If there is no "Commands:" line, nothing is read and the result is "".
        foreach (var line in help.Split('\n').SkipWhile(l => !l.StartsWith("Commands:")).Skip(1).TakeWhile(l => !l.StartsWith("Options:")))
        {
            // An entry starts with exactly two spaces. Lines indented further are wrapped
            // descriptions and are skipped.
            if (line.StartsWith("  ") && line[2] != ' ')
            {
                // Splitting on space and comma keeps only the first name, so "  list, ls   Lists"
                // gives "list". Under a category it gives e.g. "Devices: device".
                items.Add(category + line.Trim().Split(' ', ',')[0]);
            }
            else if (line.Trim().EndsWith(':'))
            {
                // A line ending in ':' sets the prefix for the entries below it. Group help
                // without categories leaves the prefix "".
                category = line.Trim() + " ";
            }
        }

        return string.Join(", ", items);
    }
}
