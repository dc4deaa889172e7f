using System.Text.Json;
using System.Web;
using Belbezo.Tests.Cli;
using Belbezo.Tests.Stubs;

namespace Belbezo.Tests.Jobs;

/// <summary>
/// The instance and workspace commands run as a user runs them: the built program, a new HOME per
/// test, the stand-ins of the fixture. Within this class the stand-in is shared: only the flow that
/// needs a caller without workspaces signs in as the service principal.
/// </summary>
public class InstanceWorkspaceJobsTests(PlatformFixture platform) : IClassFixture<PlatformFixture>
{
    private const string UserId = "a1f4c2e8-6b3d-4f7a-9e21-5c8d0b7a3f64";
    private const string PrincipalId = "f2c9a7e3-8d1b-4c6f-9a05-3e7b2d4c8f16";
    /// <summary>
    /// The client id and secret must match a service principal in the sign-in settings; otherwise
    /// the client_credentials token request fails.
    /// </summary>
    private static readonly string[] PrincipalLogin = ["--sa-id", "e4b8d1f6-2a7c-4d93-b5e0-8c3f1a6d9b27", "--sa-secret", "stand-in-secret"];

    /// <summary>
    /// Reads the app.instances section of config.json straight from HOME, bypassing the program's
    /// own commands. The file exists only after a login.
    /// </summary>
    private static JsonElement Instances(BelbezoRun run)
        => JsonDocument.Parse(File.ReadAllText(run.ConfigPath)).RootElement.GetProperty("app").GetProperty("instances");

    /// <summary>
    /// Single throws when no item, or more than one item, has the label, so every lookup also
    /// asserts that labels are unique.
    /// </summary>
    private static JsonElement Stored(BelbezoRun run, string label)
        => Instances(run).GetProperty("items").EnumerateArray().Single(i => i.GetProperty("instanceLabel").GetString() == label);

    /// <summary>One field of the JSON output, selected with --query (printed as it is).</summary>
    private static async Task<string> Field(BelbezoRun run, string path, params string[] args)
    {
        // A string field comes back without quotes, as the comparisons with plain ids show. Trim
        // removes the trailing newline.
        var (exitCode, stdout, stderr) = await run.RunAsync([.. args, "-o", "json", "--query", path]);
        Assert.True(exitCode == 0, stdout + stderr);
        return stdout.Trim();
    }

    private static Task<string> WorkspaceId(BelbezoRun run, params string[] args) => Field(run, "$.workspaceId", args);

    [Fact]
    public async Task InstanceCommandsListShowChooseAndForgetInstancesAndAccounts()
    {
        using var run = platform.NewRun();
        var second = $"http://localhost:{platform.BaseUri.Port}/";
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString(), "-i", "one");
        await run.RunJsonAsync("login", "-u", second, "-i", "two");
        // Adds the principal as a second account of instance one. Per the test's comment, the
        // principal then becomes that instance's default account.
        await run.RunJsonAsync(["login", "-i", "one", .. PrincipalLogin]);

        var (_, plain, _) = await run.RunAsync("instance", "list");
        Assert.Contains("localhost", plain);
        Assert.Equal(["one", "two"], (await run.RunJsonAsync("instance", "list")).EnumerateArray().Select(i => i.GetProperty("instanceLabel").GetString()));

        // The account chosen is the one the platform then sees as the caller (the principal was).
        Assert.Contains("sucessfully set as default for instance 'one'", await run.SaysAsync("instance", "account", "use", "-i", "one", "-s", UserId));
        Assert.Equal(UserId, Stored(run, "one").GetProperty("defaultAccountId").GetString());
        // The platform records as creator the account the call was made with, so this shows the
        // chosen default account is actually used.
        Assert.Equal(UserId, await Field(run, "$.createdBy", "workspace", "create", "chosen", "-i", "one"));
        var shown = await run.RunJsonAsync("instance", "show");
        Assert.Equal("one", shown.GetProperty("instanceLabel").GetString());
        // Interpolating a JsonElement prints a string bare and a boolean as True or False, which
        // gives entries such as "<id> True". Accounts are listed in the order they were added.
        Assert.Equal([$"{UserId} True", $"{PrincipalId} False"], shown.GetProperty("accounts").EnumerateArray().Select(a => $"{a.GetProperty("subjectId")} {a.GetProperty("isDefault")}"));
        Assert.Equal(second, await Field(run, "$.instanceUri", "instance", "show", "two"));

        // Until now the default instance was one, the first logged in. That is why the bare
        // "instance show" above showed one.
        Assert.Contains("Instance 'two' successfully set as default instance.", await run.SaysAsync("instance", "use", "two"));
        Assert.Equal("two", Instances(run).GetProperty("defaultInstanceLabel").GetString());
        Assert.Contains("Instance not configured.", await run.FailsAsync("instance", "use", "nope"));
        Assert.Contains("Instance defined by 'instance-label' not found.", await run.FailsAsync("instance", "show", "nope"));

        Assert.Contains($"Account '{PrincipalId}' sucessfully deleted from instance 'one'.", await run.SaysAsync("instance", "account", "forget", "-i", "one", "-s", PrincipalId));
        Assert.Equal(UserId, Stored(run, "one").GetProperty("accounts").EnumerateArray().Single().GetProperty("objectId").GetString());
        // Once forgotten, the principal cannot be chosen as default, and the error points to
        // "instance show" for the accounts that are left.
        Assert.Contains("Run 'belbezo instance show one'", await run.FailsAsync("instance", "account", "use", "-i", "one", "-s", PrincipalId));
        Assert.Contains("Instance defined by '--instance-label' not found.", await run.FailsAsync("instance", "account", "forget", "-i", "nope", "-s", UserId));

        // The count includes only the user, because the principal was forgotten earlier.
        Assert.Contains("Instance 'one' deleted including associated 1 accounts.", await run.SaysAsync("instance", "forget", "one"));
        Assert.Equal("two", Instances(run).GetProperty("items").EnumerateArray().Single().GetProperty("instanceLabel").GetString());
    }

    [Fact]
    public async Task WorkspaceCreateListGetAndUseFindWorkspacesByIdNameOrTheCurrentOne()
    {
        using var run = platform.NewRun();
        // When no -i is given, login stores the instance under the label 0.0.1, which the Stored
        // lookups below rely on.
        await run.RunJsonAsync(["login", "-u", platform.BaseUri.ToString(), .. PrincipalLogin]);

        var first = await WorkspaceId(run, "workspace", "create", "first");
        var second = await WorkspaceId(run, "workspace", "create", "second");
        // The first workspace created becomes the current one, and creating a second does not
        // replace it.
        Assert.Equal(first, Stored(run, "0.0.1").GetProperty("currentWorkspaceId").GetString());

        Assert.Contains("second", await run.SaysAsync("workspace", "list"));
        // This caller is the principal, which has no workspaces made by the other tests in this
        // class, so the list holds exactly these two, in the order they were created.
        Assert.Equal([first, second], (await run.RunJsonAsync("workspace", "list")).EnumerateArray().Select(w => w.GetProperty("workspaceId").GetString()));
        // With no argument, get returns the current workspace. Below, the same command accepts
        // either a display name or an id.
        Assert.Contains("first", await run.SaysAsync("workspace", "get"));
        Assert.Equal(second, await WorkspaceId(run, "workspace", "get", "second"));
        Assert.Equal("second", await Field(run, "$.displayName", "workspace", "get", second));

        Assert.Contains($"Workspace 'second' ('{second}') successfully selected as the current for instance '0.0.1'.", await run.SaysAsync("workspace", "use", "second"));
        Assert.Equal(second, Stored(run, "0.0.1").GetProperty("currentWorkspaceId").GetString());
        Assert.Equal(second, await WorkspaceId(run, "workspace", "get"));
        Assert.Contains("Workspace 'none-such' not found.", await run.FailsAsync("workspace", "use", "none-such"));
        Assert.Contains("Workspace 'none-such' not found.", await run.FailsAsync("workspace", "get", "none-such"));
        Assert.Contains("Instance 'nope' not configured.", await run.FailsAsync("workspace", "list", "-i", "nope"));
    }

    [Fact]
    public async Task WorkspaceUpdateDisableAndEnableChangeTheWorkspaceOnThePlatform()
    {
        using var run = platform.NewRun();
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString());
        // The user's workspaces are shared with the other tests in the class, so names are made
        // unique to avoid matching someone else's workspace.
        var id = await WorkspaceId(run, "workspace", "create", $"old-{Guid.NewGuid():N}");
        var name = $"new-{Guid.NewGuid():N}";

        Assert.Equal(name, (await run.RunJsonAsync("workspace", "update", name, "-w", id)).GetProperty("displayName").GetString());
        // Disable finds the workspace by its new name and enable finds it by id, so the rename
        // must have taken effect on the platform.
        Assert.Equal("Disabled", (await run.RunJsonAsync("workspace", "disable", name)).GetProperty("state").GetString());
        Assert.Equal("Disabled", await Field(run, "$.state", "workspace", "get", id));
        Assert.Equal("Enabled", (await run.RunJsonAsync("workspace", "enable", id)).GetProperty("state").GetString());
        var stored = await run.RunJsonAsync("workspace", "get", id);
        Assert.Equal($"{name} Enabled", $"{stored.GetProperty("displayName")} {stored.GetProperty("state")}");
    }

    [Fact]
    public async Task WorkspaceStorageGeneratesASecureUriForEachContainerAndDuration()
    {
        using var run = platform.NewRun();
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString());
        var name = $"store-{Guid.NewGuid():N}";
        var account = (await run.RunJsonAsync("workspace", "create", name)).GetProperty("workspaceDefaultStorage").GetProperty("storageAccountName").GetString();

        // Each tuple holds the container option value, the blob path it maps to, the duration text
        // and the expected lifetime in hours; for example, 30m gives 0.5.
        foreach (var (container, path, duration, hours) in new[] { ("Messages", "messages", "2h", 2), ("Batches", "batches", "1d", 24), ("DeadLetter", "dead-letter", "30m", 0.5) })
        {
            var uri = new Uri(await Field(run, "$.secureUri", "workspace", "storage", "generate-secure-uri", "-w", name, "-c", container, "-d", duration));

            // GetLeftPart drops the SAS query, leaving the account host and container path that
            // the URI points at.
            Assert.Equal($"https://{account}.blob.core.windows.net/{path}", uri.GetLeftPart(UriPartial.Path));
            var expiry = DateTimeOffset.Parse(HttpUtility.ParseQueryString(uri.Query)["se"]!);
            // se is the signed expiry. It must lie between the requested lifetime minus two
            // minutes and the full lifetime; for 2h that means between 1h58m and 2h from the
            // check, which allows for the time since the URI was made.
            Assert.InRange(expiry - DateTimeOffset.UtcNow, TimeSpan.FromHours(hours) - TimeSpan.FromMinutes(2), TimeSpan.FromHours(hours));
        }
        // With no workspace, container or duration given, the command uses the current workspace
        // and the Messages container.
        Assert.Contains("/messages?", (await run.RunJsonAsync("workspace", "storage", "generate-secure-uri")).GetProperty("secureUri").GetString());
    }

    [Fact]
    public async Task WorkspaceDeleteDisablesOrWithHardRemovesTheWorkspaceAndForgetsItAsCurrent()
    {
        using var run = platform.NewRun();
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString());
        var soft = await WorkspaceId(run, "workspace", "create", $"soft-{Guid.NewGuid():N}");
        var hard = await WorkspaceId(run, "workspace", "create", $"hard-{Guid.NewGuid():N}");
        // Making soft the current workspace lets the bare delete below target it.
        await run.SaysAsync("workspace", "use", soft);

        Assert.Contains($"Workspace '{soft}' was deleted.", await run.SaysAsync("workspace", "delete"));
        // Deleting the current workspace clears currentWorkspaceId to a JSON null instead of
        // leaving a dangling id.
        Assert.Equal(JsonValueKind.Null, Stored(run, "0.0.1").GetProperty("currentWorkspaceId").ValueKind);
        // A delete without --hard leaves the workspace on the platform, where get still finds it
        // with this reason. Only list leaves it out.
        Assert.Equal("WorkspaceDeletion", await Field(run, "$.stateChangeReason", "workspace", "get", soft));
        Assert.DoesNotContain(soft, await run.SaysAsync("workspace", "list", "-o", "json"));

        Assert.Contains($"Workspace '{hard}' was hard deleted.", await run.SaysAsync("workspace", "delete", hard, "--hard"));
        // After a hard delete the platform no longer knows the id at all.
        Assert.Contains("Workspace not found.", await run.FailsAsync("workspace", "get", hard));
    }

    [Fact]
    public async Task OutputIsPlainOrJsonQueriedAndDebugRaisesTheLogLevel()
    {
        using var run = platform.NewRun();
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString());
        var name = $"out-{Guid.NewGuid():N}";
        var id = await WorkspaceId(run, "workspace", "create", name);

        var (_, plain, quiet) = await run.RunAsync("workspace", "get", id);
        Assert.Contains($"displayName : {name}", BelbezoRun.Flat(plain));
        Assert.DoesNotContain("{", plain);
        // Without --debug or DEBUG, a successful command writes nothing to stderr.
        Assert.Equal("", quiet);
        Assert.Equal(name, (await run.SaysAsync("workspace", "get", id, "--query", "$.displayName")).Trim());
        Assert.Contains("Query expression 'displayName[' is invalid", await run.FailsAsync("workspace", "get", id, "--query", "displayName["));

        var missing = Guid.NewGuid();
        Assert.DoesNotContain("dbug:", await run.FailsAsync("workspace", "get", missing.ToString()));
        // With --debug, each request is logged as method, URI and status; BaseUri already ends
        // with a slash.
        Assert.Contains($"GET {platform.BaseUri}workspaces/{missing} => NotFound", await run.FailsAsync("workspace", "get", missing.ToString(), "--debug"));
        // RunAsync removes any inherited DEBUG before applying Environment, so only this value
        // takes effect. It raises the log level even for a command that succeeds.
        run.Environment["DEBUG"] = "1";
        var (_, _, logged) = await run.RunAsync("workspace", "create", $"out-{Guid.NewGuid():N}");
        Assert.Contains("info: Evvano.IotPlatform.Cli.App.Commands.Workspaces.WorkspaceCreateCommand", logged);
    }
}
