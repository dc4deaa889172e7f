/*
 * Runs the built CLI end to end against the shared PlatformFixture, with each test in a fresh run
 * that has its own config path and home. Tests call login, workspace, stream-group and logout in
 * order, then check the JSON output, the exit codes and the files left behind. The stored config
 * is read straight from disk to confirm what sign-in kept, including accounts, labels, the default
 * account and the current workspace. Failed sign-ins must leave that file untouched or absent.
 */
using System.Text.Json;
using Belbezo.Tests.Cli;
using Belbezo.Tests.Stubs;
using Evvano.Platform.Stub;

namespace Belbezo.Tests.SignIn;

/// <summary>
/// Sign-in as a person does it: the built program, a new HOME per test, and the sign-in stand-in
/// reached through HTTPS_PROXY, SSL_CERT_FILE and the fake browser first on PATH.
/// </summary>
public class SignInTests(PlatformFixture platform) : IClassFixture<PlatformFixture>
{
    /// <summary>
    /// Passed as --sa-id and expected back as the stored clientId. The object id that the platform
    /// reports for this principal is a different value.
    /// </summary>
    private const string ServicePrincipalId = "e4b8d1f6-2a7c-4d93-b5e0-8c3f1a6d9b27";

    /// <summary>
    /// Walks app.instances.items in the config file. Single() fails the test unless exactly one
    /// instance is stored, which also shows that repeated logins reuse the instance instead of
    /// adding one.
    /// </summary>
    private static JsonElement StoredInstance(BelbezoRun run)
        => JsonDocument.Parse(File.ReadAllText(run.ConfigPath)).RootElement.GetProperty("app").GetProperty("instances").GetProperty("items").EnumerateArray().Single();

    [Fact]
    public async Task UserLoginThroughTheBrowserStoresTheAccount()
    {
        using var run = platform.NewRun();
        // Signs in as a user, because no principal options are given. Without -i, the view reports
        // the instance as "0.0.1".
        var view = await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString());

        Assert.Equal("0.0.1", view.GetProperty("instance").GetString());
        Assert.Equal("test.user@example.com (a1f4c2e8-6b3d-4f7a-9e21-5c8d0b7a3f64)", view.GetProperty("email").GetString());
        Assert.True(view.GetProperty("default").TryGetProperty("workspace", out _));
        var account = StoredInstance(run).GetProperty("accounts").EnumerateArray().Single();
        Assert.Equal("AzureUser", account.GetProperty("kind").GetString());
        Assert.Equal("a1f4c2e8-6b3d-4f7a-9e21-5c8d0b7a3f64", account.GetProperty("objectId").GetString());
        // The file under token-cache shows that tokens were written to disk for later runs.
        Assert.True(File.Exists(Path.Combine(run.Home, ".evvano-cli", "token-cache", "token-cache_c7e2a9d4-1f3b-4a6c-8e05-92b7d1f4a6e8")));
    }

    [Fact]
    public async Task ServicePrincipalLoginStoresThePrincipalWithItsObjectId()
    {
        using var run = platform.NewRun();
        var view = await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString(), "--sa-id", ServicePrincipalId, "--sa-secret", "stand-in-secret");

        // default.subjectId and defaultAccountId hold the principal's object id, not the --sa-id
        // client id.
        Assert.Equal("f2c9a7e3-8d1b-4c6f-9a05-3e7b2d4c8f16", view.GetProperty("default").GetProperty("subjectId").GetString());
        var instance = StoredInstance(run);
        var account = instance.GetProperty("accounts").EnumerateArray().Single();
        Assert.Equal("AzureServicePrincipal", account.GetProperty("kind").GetString());
        Assert.Equal(ServicePrincipalId, account.GetProperty("clientId").GetString());
        Assert.Equal("f2c9a7e3-8d1b-4c6f-9a05-3e7b2d4c8f16", instance.GetProperty("defaultAccountId").GetString());
    }

    [Fact]
    public async Task LoginWithAStoredInstanceLabelSignsInAgain()
    {
        using var run = platform.NewRun();
        // The first run stores the instance under the label "local". The second passes only -i, so
        // the URI must come from the stored config.
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString(), "-i", "local");
        var view = await run.RunJsonAsync("login", "-i", "local");

        Assert.Equal("local", view.GetProperty("instance").GetString());
        Assert.Equal(platform.BaseUri.ToString().TrimEnd('/'), StoredInstance(run).GetProperty("metadata").GetProperty("instanceUri").GetString()!.TrimEnd('/'));
        // The label in another case is the same instance, not another one with the same URI.
        var (_, stdout, stderr) = await run.RunAsync("login", "-i", "LOCAL", "-u", platform.BaseUri.ToString(), "--debug");
        Assert.DoesNotContain("is already configured", stdout + stderr);
    }

    [Fact]
    public async Task AnAccountOfAnotherTenantInTheTokenCacheIsPassedOver()
    {
        // Starts a second platform stub on a free port (port 0) with another tenant id, and
        // disposes it when the test ends.
        await using var other = PlatformStub.Build(["--urls", "http://127.0.0.1:0", "--Platform:TenantId=9c3e7a1d-4b2f-4e6a-8d05-7f1b3c9e2a48"]);
        await other.StartAsync();
        using var run = platform.NewRun();
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString(), "-i", "first");
        await run.RunJsonAsync("login", "-u", other.Urls.Single(), "-i", "second");

        // Both accounts share the CLI client id's cache; each instance finds its own.
        await run.RunJsonAsync("workspace", "list", "-i", "first");
        await run.RunJsonAsync("workspace", "list", "-i", "second");
    }

    [Fact]
    public async Task LoginWithAWorkspaceNameMakesItCurrent()
    {
        using var run = platform.NewRun();
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString());
        // A GUID-based name avoids clashes with workspaces created by other tests on the shared
        // platform.
        var name = $"plant-{Guid.NewGuid():N}";
        var workspaceId = (await run.RunJsonAsync("workspace", "create", name)).GetProperty("workspaceId").GetString();

        // Only -w is given, so the instance and account come from the earlier login and the name
        // is resolved to its id.
        var view = await run.RunJsonAsync("login", "-w", name);

        Assert.Equal($"{name} ({workspaceId})", view.GetProperty("default").GetProperty("workspace").GetString());
        Assert.Equal(workspaceId, StoredInstance(run).GetProperty("currentWorkspaceId").GetString());
    }

    [Fact]
    public async Task TokenForAnotherServiceIsRefreshedFromTheCacheInALaterRun()
    {
        using var run = platform.NewRun();
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString());
        var workspaceId = (await run.RunJsonAsync("workspace", "create", $"plant-{Guid.NewGuid():N}")).GetProperty("workspaceId").GetString()!;
        // Resets PATH to the test process's own, removing the browser that the run's environment
        // put first. The stream-group call can then succeed only with a token drawn from the cache
        // that login wrote.
        run.Environment["PATH"] = Environment.GetEnvironmentVariable("PATH");

        var streamGroups = await run.RunJsonAsync("stream-group", "list", "-w", workspaceId);

        // A new workspace holds only the stream group named "default".
        Assert.Equal("default", streamGroups.EnumerateArray().Single().GetProperty("name").GetString());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task LogoutRemovesTheTokenCacheAndWithDeleteConfigTheConfigFile(bool deleteConfig)
    {
        using var run = platform.NewRun();
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString());

        // -d is the switch that also deletes the config file.
        var (exitCode, stdout, _) = await run.RunAsync(deleteConfig ? ["logout", "-d"] : ["logout"]);

        Assert.Equal(0, exitCode);
        Assert.StartsWith("Logout successful.", stdout);
        // The token-cache directory goes in both cases, and the config file stays only when -d is
        // not given.
        Assert.False(Directory.Exists(Path.Combine(run.Home, ".evvano-cli", "token-cache")));
        Assert.Equal(!deleteConfig, File.Exists(run.ConfigPath));
    }

    [Fact]
    public async Task WrongSecretIsRefusedAfterAGoodLoginAndTheStoredAccountStays()
    {
        using var run = platform.NewRun();
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString(), "--sa-id", ServicePrincipalId, "--sa-secret", "stand-in-secret");
        // Snapshot of the config so it can be compared text for text after the refused login.
        var stored = File.ReadAllText(run.ConfigPath);

        var (exitCode, stdout, stderr) = await run.RunAsync("login", "-u", platform.BaseUri.ToString(), "--sa-id", ServicePrincipalId, "--sa-secret", "wrong");

        // A refused secret ends with exit code 3, and the identity service's error code appears in
        // the output.
        Assert.Equal(3, exitCode);
        Assert.Contains("AADSTS7000215", stdout + stderr);
        Assert.Equal(stored, File.ReadAllText(run.ConfigPath));
    }

    [Fact]
    public async Task UnreachableInstanceIsRefusedAndNothingIsStored()
    {
        using var run = platform.NewRun();
        // Nothing listens on port 1. The run ends with exit code 1, reports "unavailable" and
        // creates no config file.
        var (exitCode, stdout, stderr) = await run.RunAsync("login", "-u", "http://127.0.0.1:1");

        Assert.Equal(1, exitCode);
        Assert.Contains("unavailable", stdout + stderr);
        Assert.False(File.Exists(run.ConfigPath));
    }
}
