using System.Diagnostics;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Belbezo.Tests.Cli;

/// <summary>
/// Runs the built belbezo program as a process with its own new HOME folder (deleted on Dispose)
/// and the given environment variables.
/// </summary>
public sealed class BelbezoRun : IDisposable
{
    // tests/Belbezo.Tests/bin/<Configuration>/<tfm>/ → belbezo/bin/<Configuration>/<tfm>/belbezo.dll
    private static readonly string ProgramPath = Path.GetFullPath(Path.Combine(
        AppContext.BaseDirectory, "../../../../../belbezo/bin",
        new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name,
        new DirectoryInfo(AppContext.BaseDirectory).Name,
        "belbezo.dll"));

    public string Home { get; } = Directory.CreateTempSubdirectory("belbezo-home-").FullName;

    public Dictionary<string, string?> Environment { get; } = [];

    public async Task<(int ExitCode, string Stdout, string Stderr)> RunAsync(params string[] args)
    {
        var startInfo = new ProcessStartInfo(System.Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        startInfo.ArgumentList.Add(ProgramPath);
        args.ToList().ForEach(startInfo.ArgumentList.Add);
        startInfo.Environment["HOME"] = Home;
        startInfo.Environment.Remove("DEBUG");
        foreach (var (name, value) in Environment)
        {
            startInfo.Environment[name] = value;
        }

        using var process = Process.Start(startInfo)!;
        var stdout = process.StandardOutput.ReadToEndAsync();
        var stderr = process.StandardError.ReadToEndAsync();
        await process.WaitForExitAsync();
        return (process.ExitCode, await stdout, await stderr);
    }

    public string ConfigPath => Path.Combine(Home, ".evvano-cli", "config.json");

    /// <summary>Runs with <c>-o json</c>, asserts exit code 0 and returns the parsed output.</summary>
    public async Task<JsonElement> RunJsonAsync(params string[] args)
    {
        var (exitCode, stdout, stderr) = await RunAsync([.. args, "-o", "json"]).WaitAsync(TimeSpan.FromMinutes(2));
        Assert.True(exitCode == 0, stdout + stderr);
        return JsonDocument.Parse(stdout).RootElement;
    }

    /// <summary>Plain output as one line, the console's line wrapping undone; redirected output holds no escape codes.</summary>
    public static string Flat(string text)
    {
        Assert.DoesNotContain('\e', text);
        return Regex.Replace(text, @"\s+", " ");
    }

    /// <summary>Runs a command that must succeed and returns its plain output as one line.</summary>
    public async Task<string> SaysAsync(params string[] args)
    {
        var (exitCode, stdout, stderr) = await RunAsync(args);
        Assert.True(exitCode == 0, stdout + stderr);
        return Flat(stdout);
    }

    /// <summary>Runs a command that must fail and returns its output as one line.</summary>
    public async Task<string> FailsAsync(params string[] args)
    {
        var (exitCode, stdout, stderr) = await RunAsync(args);
        Assert.NotEqual(0, exitCode);
        return Flat(stdout + stderr);
    }

    public void Dispose() => Directory.Delete(Home, recursive: true);
}
