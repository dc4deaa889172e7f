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

    [Theory]
    [InlineData(2, false)]
    [InlineData(4, true)]
    public async Task ListOptionCollectsRepeatedValuesUpToItsMaxArity(int times, bool parseError)
    {
        using var run = new BelbezoRun();
        var args = new List<string> { "rbac", "list" };
        for (var i = 0; i < times; i++)
        {
            args.AddRange(["--group-by", "Asset"]);
        }

        var (exitCode, _, stderr) = await run.RunAsync([.. args]);

        Assert.Equal(1, exitCode); // without a configured instance the command itself fails
        Assert.Equal(parseError, stderr.Contains("'--group-by'"));
    }

    [Theory]
    [InlineData("30d", false)]
    [InlineData("30x", true)]
    public async Task TimeSpanOptionTakesKubernetesStyleDurations(string value, bool parseError)
    {
        using var run = new BelbezoRun();
        var (_, _, stderr) = await run.RunAsync("provisioning-token", "create", "-n", "t", "-l", value);

        Assert.Equal(parseError, stderr.Contains("--max-registration-token-lifetime: Value is not a valid time span"));
    }
}
