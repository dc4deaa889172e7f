/*
 * Runs the built program with argument lists that the parser itself rejects, or that ask for help,
 * and checks the exit code and the message the parser writes. Each test uses its own BelbezoRun
 * with a new HOME and no login, so nothing depends on an instance.
 */
namespace Belbezo.Tests.Cli;

/// <summary>
/// The generated parsing of real commands: each option form is checked at parse time, before a
/// command needs an instance.
/// </summary>
public class ParsingTests
{
    [Fact]
    public async Task RequiredOptionMissingIsAParseError()
    {
        using var run = new BelbezoRun();
        var (exitCode, _, stderr) = await run.RunAsync("provisioning-token", "create");

        // A parse error ends the run with exit code 1, and its message goes to stderr, not stdout.
        Assert.Equal(1, exitCode);
        Assert.Contains("Option '--display-name' is required.", stderr);
    }

    [Fact]
    public async Task OptionDefaultsAreSet()
    {
        using var run = new BelbezoRun();
        var (exitCode, stdout, _) = await run.RunAsync("provisioning-token", "create", "--help");

        Assert.Equal(0, exitCode);
        Assert.Contains("[default: 30d]", stdout);
        Assert.Contains("[default: DeviceAndTechnicianAllow]", stdout);
    }

    [Fact]
    public async Task EnumValueNotAmongTheAllowedIsAParseError()
    {
        using var run = new BelbezoRun();
        var (exitCode, _, stderr) = await run.RunAsync("provisioning-operation", "list", "-s", "Open");

        Assert.Equal(1, exitCode);
        Assert.Contains("Argument 'Open' not recognized.", stderr);
    }

    [Fact]
    public async Task ListOptionRepeatedPastItsMaxArityIsAParseError()
    {
        using var run = new BelbezoRun();
        // Four --group-by values exceed the option's maximum arity. Only the option's name is
        // asserted, not the wording of the error around it.
        var (exitCode, _, stderr) = await run.RunAsync("rbac", "list", "--group-by", "Asset", "--group-by", "Asset", "--group-by", "Asset", "--group-by", "Asset");

        Assert.Equal(1, exitCode);
        Assert.Contains("'--group-by'", stderr);
    }
}
