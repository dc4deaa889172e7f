/*
 * Runs the provisioning token, registration token, provisioning operation, device, RBAC, Entra ID
 * assignment and admin partition commands end to end, then checks the fixture's store.
 * SignedInWithWorkspaceAsync gives each test its own run and workspace; the caller owns the run
 * and must dispose it. DeviceAsync plays the device's part by posting straight to the fixture's
 * device routes with a provisioning token as bearer, so operations can be started and completed
 * between CLI calls. Held computes a value from the stored workspace while holding the store's
 * gate.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Belbezo.Stubs.SignIn;
using Belbezo.Tests.Cli;
using Belbezo.Tests.Stubs;
using Evvano.IotPlatform.Iam.Protocols.RoleAssignments;
using Evvano.Platform.Stub;

namespace Belbezo.Tests.Jobs;

/// <summary>
/// The device provisioning, device, RBAC and admin commands run as a user runs them: the built
/// program, a new HOME per test, the stand-ins of the fixture; a device plays its part on the
/// stand-in's device routes. Each test signs in as test.user@example.com and creates a workspace.
/// </summary>
public class DeviceRbacAdminJobsTests(PlatformFixture platform) : IClassFixture<PlatformFixture>
{
    /// <summary>
    /// Subject ids for the role assignment and Entra ID tests. The fixture resolves the first to a
    /// second user and the other to a service principal shown as ci-automation.
    /// </summary>
    private const string SecondUserId = "b7d2e9a1-3c5f-4e8b-a640-2f1d9c8e7b35";
    private const string PrincipalId = "f2c9a7e3-8d1b-4c6f-9a05-3e7b2d4c8f16";

    /// <summary>
    /// The run is returned undisposed; each test binds it to a using variable so it is disposed
    /// when the test ends.
    /// </summary>
    private async Task<(BelbezoRun Run, Guid WorkspaceId)> SignedInWithWorkspaceAsync()
    {
        var run = platform.NewRun();
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString());
        var id = (await run.RunJsonAsync("workspace", "create", $"ws-{Guid.NewGuid():N}")).GetProperty("workspaceId").GetGuid();
        // Made current (login chose the user's default workspace, made by an earlier test).
        await run.SaysAsync("workspace", "use", id.ToString());
        return (run, id);
    }

    /// <summary>
    /// Runs read under the store's gate and returns its result, so callers compare a value that was
    /// taken while the lock was held.
    /// </summary>
    private T Held<T>(Guid workspaceId, Func<WorkspaceEntry, T> read)
    {
        lock (platform.Store.Gate)
        {
            return read(platform.Store.Workspaces[workspaceId]);
        }
    }

    /// <summary>What a device does with its provisioning token: "init" or "complete" an operation.</summary>
    private async Task<JsonElement> DeviceAsync(string provisioningToken, string action, object body)
    {
        // A new client per call carries only the provisioning token, so the request is
        // authenticated by that token alone and not by the CLI's sign-in.
        using var http = new HttpClient { BaseAddress = platform.BaseUri };
        http.DefaultRequestHeaders.Authorization = new("Bearer", provisioningToken);
        using var response = await http.PostAsJsonAsync($"/device/provisioning-operations/{action}", body);
        // A non-success status throws here, so the test fails at the device step rather than at a
        // later assertion.
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    /// <summary>
    /// Values are taken with ToString, so strings, numbers and GUIDs are compared as their text.
    /// </summary>
    private static string[] Strings(JsonElement array, string property) => array.EnumerateArray().Select(e => e.GetProperty(property).ToString()).ToArray();

    [Fact]
    public async Task ProvisioningTokensAreCreatedInEachModeListedReadAndRegenerated()
    {
        var (run, ws) = await SignedInWithWorkspaceAsync();
        using var _ = run;

        var plain = await run.RunJsonAsync("provisioning-token", "create", "-n", "plain");
        // -l 2d3h means two days and three hours, printed below as the TimeSpan 2.03:00:00.
        var enforced = await run.RunJsonAsync("provisioning-token", "create", "-n", "enforced", "-r", "Enforce", "-m", "TechnicianEnforce", "-l", "2d3h");
        // -a allows an infinite registration token lifetime, and -d fixes the device id, which the
        // store keeps.
        var fixedId = await run.RunJsonAsync("provisioning-token", "create", "-n", "fixed", "-r", "Disabled", "-m", "Disable", "-a", "-d", "pump-7");

        // With no options given, the defaults are a 30-day maximum lifetime, lifetime override
        // Allowed, device id override DeviceAndTechnicianAllow, and no infinite lifetime.
        Assert.Equal("30.00:00:00 Allowed DeviceAndTechnicianAllow False", $"{plain.GetProperty("maxRegistrationTokenLifetime")} {plain.GetProperty("registrationTokenLifetimeOverrideMode")} {plain.GetProperty("deviceIdOverrideMode")} {plain.GetProperty("allowInfiniteRegistrationTokenLifetime")}");
        Assert.Equal("2.03:00:00 Enforce TechnicianEnforce False", $"{enforced.GetProperty("maxRegistrationTokenLifetime")} {enforced.GetProperty("registrationTokenLifetimeOverrideMode")} {enforced.GetProperty("deviceIdOverrideMode")} {enforced.GetProperty("allowInfiniteRegistrationTokenLifetime")}");
        Assert.Equal("Disabled Disable True", $"{fixedId.GetProperty("registrationTokenLifetimeOverrideMode")} {fixedId.GetProperty("deviceIdOverrideMode")} {fixedId.GetProperty("allowInfiniteRegistrationTokenLifetime")}");
        Assert.Equal("pump-7", Held(ws, w => w.ProvisioningTokens[fixedId.GetProperty("provisioningTokenId").GetGuid()].DeviceId));

        Assert.Contains("fixed", await run.SaysAsync("provisioning-token", "list"));
        // -s Active lists the tokens in creation order. No token is revoked, so -s Revoked prints
        // the empty-list message.
        Assert.Equal(["plain", "enforced", "fixed"], Strings(await run.RunJsonAsync("provisioning-token", "list", "-s", "Active"), "displayName"));
        Assert.Contains("List is empty.", await run.SaysAsync("provisioning-token", "list", "-s", "Revoked"));
        Assert.Equal("enforced", (await run.RunJsonAsync("provisioning-token", "get", "-t", enforced.GetProperty("provisioningTokenId").ToString())).GetProperty("displayName").GetString());
        var unknown = Guid.NewGuid();
        // An unknown id fails with the not-found message, which carries that id.
        Assert.Contains($"Provisioning token not found. Provisioning token '{unknown}' does not exist.", await run.FailsAsync("provisioning-token", "get", "-t", unknown.ToString()));

        var id = plain.GetProperty("provisioningTokenId").GetGuid();
        // Regenerating returns a new secret. It must differ from the one given at creation and
        // must be the one the store now holds.
        var secret = (await run.RunJsonAsync("provisioning-token", "regenerate", "-t", id.ToString())).GetProperty("provisioningToken").GetString();
        Assert.NotEqual(plain.GetProperty("provisioningToken").GetString(), secret);
        Assert.Equal(secret, Held(ws, w => w.ProvisioningTokens[id].Secret));
    }

    [Fact]
    public async Task RegistrationTokensAreCreatedForADeviceAndRevoked()
    {
        var (run, ws) = await SignedInWithWorkspaceAsync();
        using var _ = run;

        // -b allows on-behalf-of registration, and -e sets an expiration time given in UTC.
        var bound = await run.RunJsonAsync("registration-token", "create", "-d", "pump-1", "-e", "2030-01-31T10:00:00Z", "-b");
        var open = await run.RunJsonAsync("registration-token", "create", "-d", "pump-2");

        // The expiration time comes back with an explicit +00:00 offset in place of Z.
        Assert.Equal("pump-1 2030-01-31T10:00:00+00:00 True", $"{bound.GetProperty("deviceId")} {bound.GetProperty("expirationTime")} {bound.GetProperty("allowOnBehalfOfRegistration")}");
        // Without -e, the expiration time is JSON null and on-behalf-of registration is off.
        Assert.Equal("pump-2 Null False", $"{open.GetProperty("deviceId")} {open.GetProperty("expirationTime").ValueKind} {open.GetProperty("allowOnBehalfOfRegistration")}");
        // Creating a registration token for a device id also records that device in the store.
        // Order makes the check independent of dictionary order.
        Assert.Equal(["pump-1", "pump-2"], Held(ws, w => w.Devices.Keys.Order().ToArray()));
        // A value that isn't a date is refused with a message that names --expiration-time.
        Assert.Contains("Invalid expiration time format for parameter --expiration-time.", await run.FailsAsync("registration-token", "create", "-d", "pump-3", "-e", "soon"));

        var id = bound.GetProperty("registrationTokenId").ToString();
        Assert.Contains($"Token '{id}' was successfully revoked.", await run.SaysAsync("registration-token", "revoke", "-t", id));
        // A second revoke does not fail; it reports that the token was already revoked.
        Assert.Contains($"Token '{id}' has already been revoked.", await run.SaysAsync("registration-token", "revoke", "-t", id));
        // Only the revoked token is marked; the other keeps Revoked false.
        Assert.Equal("True False", Held(ws, w => $"{w.RegistrationTokens[Guid.Parse(id)].Revoked} {w.RegistrationTokens[open.GetProperty("registrationTokenId").GetGuid()].Revoked}"));
    }

    [Fact]
    public async Task ProvisioningOperationsStartedByDevicesAreListedReadApprovedAndCancelled()
    {
        var (run, ws) = await SignedInWithWorkspaceAsync();
        using var _ = run;
        // 'line' uses the default modes. 'bench' enforces the lifetime and the technician's device
        // id, so approvals of its operations must supply them.
        var token = (await run.RunJsonAsync("provisioning-token", "create", "-n", "line")).GetProperty("provisioningToken").GetString()!;
        var enforcing = (await run.RunJsonAsync("provisioning-token", "create", "-n", "bench", "-r", "Enforce", "-m", "TechnicianEnforce", "-l", "2d")).GetProperty("provisioningToken").GetString()!;
        // A device may propose an id and attributes; the third operation sends neither.
        var first = await DeviceAsync(token, "init", new { deviceId = "pump-a", attributes = new { model = "x1" } });
        var second = await DeviceAsync(token, "init", new { deviceId = "pump-b" });
        var third = await DeviceAsync(enforcing, "init", new { });
        // Local helpers pick the operation id and the verification code out of a device's init
        // response. Commands address an operation by either, with -p or -c.
        string Id(JsonElement op) => op.GetProperty("provisioningOperationId").ToString();
        string Code(JsonElement op) => op.GetProperty("verificationCode").ToString();

        // Plain list shows each operation's verification code.
        Assert.Contains(Code(second), await run.SaysAsync("provisioning-operation", "list"));
        // Pending operations are listed in the order the devices started them.
        Assert.Equal([Id(first), Id(second), Id(third)], Strings(await run.RunJsonAsync("provisioning-operation", "list", "-s", "Pending"), "provisioningOperationId"));
        var read = await run.RunJsonAsync("provisioning-operation", "get", "-c", Code(first));
        Assert.Equal("pump-a x1", $"{read.GetProperty("deviceId")} {read.GetProperty("attributes").GetProperty("model")}");
        Assert.Equal(Code(second), (await run.RunJsonAsync("provisioning-operation", "get", "-p", Id(second))).GetProperty("verificationCode").GetString());

        // Approving with -d renames the device, and -l sets a 12-hour lifetime, stored as
        // 12:00:00.
        Assert.Contains($"Provisioning operation '{Id(first)}' approved successfully.", await run.SaysAsync("provisioning-operation", "approve", "-c", Code(first), "-d", "pump-a1", "-l", "12h"));
        // A second approval does not fail; it reports the operation as already approved or
        // completed.
        Assert.Contains("is already approved or completed.", await run.SaysAsync("provisioning-operation", "approve", "-p", Id(first)));
        Assert.Equal("pump-a1 12:00:00", Held(ws, w => $"{w.Operations[Guid.Parse(Id(first))].DeviceId} {w.Operations[Guid.Parse(Id(first))].RegistrationTokenLifetime}"));
        // Under the enforcing token an approval must give a lifetime; with one, the approval below
        // succeeds.
        Assert.Contains("The registration token lifetime must be given.", await run.FailsAsync("provisioning-operation", "approve", "-p", Id(third), "-d", "bench-1"));
        await run.SaysAsync("provisioning-operation", "approve", "-c", Code(third), "-d", "bench-1", "-l", "1d");
        // Completion comes from the device. The first operation then lists as Completed, and
        // bench-1 is the only one still Approved.
        await DeviceAsync(token, "complete", new { provisioningOperationId = Id(first) });
        Assert.Equal([Id(first)], Strings(await run.RunJsonAsync("provisioning-operation", "list", "-s", "Completed"), "provisioningOperationId"));
        Assert.Equal(["bench-1"], Strings(await run.RunJsonAsync("provisioning-operation", "list", "-s", "Approved"), "deviceId"));

        // Cancelling twice works like revoking twice: the second cancel reports the state instead
        // of failing, and a later approve fails because the operation is closed.
        Assert.Contains($"Provisioning operation '{Id(second)}' cancelled successfully.", await run.SaysAsync("provisioning-operation", "cancel", "-p", Id(second)));
        Assert.Contains("is already cancelled.", await run.SaysAsync("provisioning-operation", "cancel", "-p", Id(second)));
        Assert.Contains("Provisioning operation is closed.", await run.FailsAsync("provisioning-operation", "approve", "-p", Id(second)));
        // The cancelled operation is listed with state Closed, and its close reason is read from
        // the store for each listed id.
        Assert.Equal(["Closed Cancelled"], (await run.RunJsonAsync("provisioning-operation", "list", "-s", "Closed")).EnumerateArray().Select(o => $"{o.GetProperty("state")} {Held(ws, w => w.Operations[o.GetProperty("provisioningOperationId").GetGuid()].CloseReason)}"));
    }

    [Fact]
    public async Task DeviceThatCompletedProvisioningIsDeletedAndAnUnknownOneIsNotFound()
    {
        var (run, ws) = await SignedInWithWorkspaceAsync();
        using var _ = run;
        var token = (await run.RunJsonAsync("provisioning-token", "create", "-n", "line")).GetProperty("provisioningToken").GetString()!;
        // The device proposes pump-9, and approval without -d keeps that id.
        var op = (await DeviceAsync(token, "init", new { deviceId = "pump-9" })).GetProperty("provisioningOperationId").ToString();
        await run.SaysAsync("provisioning-operation", "approve", "-p", op);
        await DeviceAsync(token, "complete", new { provisioningOperationId = op });
        // After completion the store holds the device under its proposed id.
        Assert.True(Held(ws, w => w.Devices.ContainsKey("pump-9")));

        Assert.Contains("Device 'pump-9' deleted successfully.", await run.SaysAsync("device", "delete", "pump-9"));
        // Deleting the device also revokes its registration token, which Single shows is the only
        // one in the workspace.
        Assert.Equal("False True", Held(ws, w => $"{w.Devices.ContainsKey("pump-9")} {w.RegistrationTokens.Values.Single().Revoked}"));
        // A second delete fails because the device is gone.
        Assert.Contains("Device not found.", await run.FailsAsync("device", "delete", "pump-9"));
    }

    [Fact]
    public async Task RoleAssignmentsAreCreatedListedAndDeletedOnTheWorkspaceAndItsDataFlowAssets()
    {
        var (run, ws) = await SignedInWithWorkspaceAsync();
        using var _ = run;
        // The assets for the stream-group, stream and egress-sink scoped roles must exist before
        // roles can be assigned on them.
        await run.RunJsonAsync("stream-group", "create-or-update", "line", "--use-workspace-storage");
        await run.RunJsonAsync("stream", "create-or-update", "line", "telemetry");
        await run.RunJsonAsync("egress-sink", "create-or-update", "service-bus", "alerts", "-c", "Endpoint=sb://ns.servicebus.windows.net/;SharedAccessKeyName=k;SharedAccessKey=a2V5;EntityPath=q");
        // Each entry holds the subject, the role and the scope options. The first targets the
        // workspace itself, so it has no scope options.
        string[][] assignments =
        [
            [SecondUserId, "/workspaces/reader"],
            [SecondUserId, "/stream-groups/contributor", "--stream-group", "line"],
            [PrincipalId, "/streams/reader", "--stream-group", "line", "--stream", "telemetry"],
            [PrincipalId, "/egress-sinks/owner", "--egress-sink", "alerts"],
        ];

        // The first assignment is made on its own to check the plain output; the loop makes the
        // rest.
        Assert.Contains("asset : Workspace message : Role assignment created successfully.", await run.SaysAsync("rbac", "create", "--subject-id", SecondUserId, "--role", "/workspaces/reader"));
        var assets = new List<string>();
        // The range 1.. skips the workspace assignment already made.
        foreach (var a in assignments[1..])
        {
            assets.Add((await run.RunJsonAsync(["rbac", "create", "--subject-id", a[0], "--role", a[1], .. a[2..]])).GetProperty("asset").GetString()!);
        }
        // Each asset string names the asset kind and its path; a stream's path is group/stream.
        Assert.Equal(["Stream Group: line", "Stream: line/telemetry", "Egress Sink: alerts"], assets);
        // The count is five: the creator's /workspaces/owner assignment plus the four made here,
        // counted by asset id under the workspace.
        Assert.Equal(5, Held(ws, _ => platform.Store.RoleAssignments.Count(r => Store.IsUnder(r.AssetId, ws))));
        Assert.Contains("Role '/workspaces/boss' is not supported.", await run.FailsAsync("rbac", "create", "--subject-id", SecondUserId, "--role", "/workspaces/boss"));

        // Local helper turns each listed assignment into "display name role", for comparisons that
        // depend on order.
        async Task<string[]> List(params string[] args) => (await run.RunJsonAsync(["rbac", "list", .. args])).EnumerateArray().Select(r => $"{r.GetProperty("subjectDisplayName")} {r.GetProperty("role")}").ToArray();
        Assert.Contains("Second User", await run.SaysAsync("rbac", "list"));
        // --subject matches part of the display name regardless of case, and it also matches the
        // subject id written in upper case.
        Assert.Equal(["Second User /workspaces/reader", "Second User /stream-groups/contributor"], await List("--subject", "second"));
        Assert.Equal(["Second User /workspaces/reader", "Second User /stream-groups/contributor"], await List("--subject", SecondUserId.ToUpperInvariant()));
        // --subject-type Service keeps only the service principal's two assignments.
        Assert.Equal(["ci-automation /egress-sinks/owner", "ci-automation /streams/reader"], await List("--subject-type", "Service"));
        Assert.Equal(["Test User /workspaces/owner"], await List("--role", "/workspaces/owner"));
        // --stream-group also includes assignments on streams inside that group, not only on the
        // group itself.
        Assert.Equal(["Second User /stream-groups/contributor", "ci-automation /streams/reader"], await List("--stream-group", "line"));
        Assert.Equal(["ci-automation /streams/reader"], await List("--stream", "telemetry"));
        Assert.Equal(["ci-automation /egress-sinks/owner"], await List("--egress-sink", "alerts"));
        // --group-by Role orders the rows by role text. Putting SubjectType first moves the
        // service principal's rows ahead of the users' rows, and each group is again ordered by
        // role.
        Assert.Equal(["ci-automation /egress-sinks/owner", "Second User /stream-groups/contributor", "ci-automation /streams/reader", "Test User /workspaces/owner", "Second User /workspaces/reader"], await List("--group-by", "Role"));
        Assert.Equal(["ci-automation /egress-sinks/owner", "ci-automation /streams/reader", "Second User /stream-groups/contributor", "Test User /workspaces/owner", "Second User /workspaces/reader"], await List("--group-by", "SubjectType", "--group-by", "Role"));

        foreach (var a in assignments)
        {
            // Delete takes the same subject, role and scope options as create, and each call
            // returns the same success message.
            Assert.Equal("Role assignment deleted successfully.", (await run.RunJsonAsync(["rbac", "delete", "--subject-id", a[0], "--role", a[1], .. a[2..]])).GetProperty("message").GetString());
        }
        // Only the creator's owner assignment is left.
        Assert.Equal(["Test User /workspaces/owner"], await List());

        // A subject that can't be resolved has no type, and so matches no type filter.
        lock (platform.Store.Gate)
        {
            // Added straight to the store under its gate, with a random subject id that nothing
            // resolves.
            platform.Store.RoleAssignments.Add(new RoleAssignment { SubjectId = Guid.NewGuid(), AssetId = $"/workspaces/{ws}", Role = "/workspaces/reader" });
        }
        Assert.Empty(await List("--subject-type", "Service"));
    }

    [Fact]
    public async Task EntraIdAssignGivesThePlatformAppRoleByEmailAndByObjectId()
    {
        var (run, _) = await SignedInWithWorkspaceAsync();
        using var __ = run;
        // Reads the keys of the fixture's app role assignments at each call, so it sees every
        // assignment made so far.
        ICollection<AppRoleAssignment> Assigned() => platform.SignIn.AppRoleAssignments.Keys;

        // Assigning by e-mail resolves the user and prints the principal's display name.
        Assert.Contains("Second User", await run.SaysAsync("rbac", "entra-id", "assign", "--email", "second.user@example.com"));
        // Assigning the same user again, now together with an object id, returns both rows with
        // status True. The count check at the end shows it leaves two assignments, not three.
        var both = await run.RunJsonAsync("rbac", "entra-id", "assign", "--email", "second.user@example.com", "--object-id", PrincipalId);

        Assert.Equal([$"Second User {SecondUserId} True", $"ci-automation {PrincipalId} True"], both.EnumerateArray().Select(r => $"{r.GetProperty("principal")} {r.GetProperty("objectId")} {r.GetProperty("status")}"));
        Assert.Equal([SecondUserId, PrincipalId], Assigned().Select(a => a.PrincipalId.ToString()).Order());
        // Both assignments use the same resource and app role, so only one distinct pair remains.
        Assert.Single(Assigned().Select(a => $"{a.ResourceId} {a.AppRoleId}").Distinct());
        Assert.Contains("No user found with e-mail 'nobody@example.com'.", await run.FailsAsync("rbac", "entra-id", "assign", "--email", "nobody@example.com"));
        // An object id that isn't a GUID fails at argument parsing, with exit code 1 and the
        // parser's message on standard error.
        var (exitCode, _, stderr) = await run.RunAsync("rbac", "entra-id", "assign", "--object-id", "not-a-guid");
        Assert.Equal((1, "Cannot parse argument 'not-a-guid' for option '--object-id' as expected type 'System.Guid'."), (exitCode, stderr.Trim()));
        // Neither failure added an assignment.
        Assert.Equal(2, Assigned().Count);
    }

    [Fact]
    public async Task AdminPartitionGetDescribesAStreamPartitionByItsGlobalId()
    {
        var (run, ws) = await SignedInWithWorkspaceAsync();
        using var _ = run;
        await run.RunJsonAsync("stream-group", "create-or-update", "line", "--use-workspace-storage");
        await run.RunJsonAsync("stream", "create-or-update", "line", "telemetry", "--partition-count", "2");
        // The stream was made with two partitions. Their global ids are ordered so that each index
        // picks the same partition on every run.
        var ids = Held(ws, w => w.Partitions.Keys.Order().ToArray());

        // The global id is the event hub namespace, the event hub and the partition id joined by
        // slashes, which the next assertion rebuilds from the locator.
        var partition = await run.RunJsonAsync("admin", "ingress-partitioning", "partition", "get", ids[1]);

        Assert.Equal(ids[1], $"{partition.GetProperty("locator").GetProperty("eventHubNamespace")}/{partition.GetProperty("locator").GetProperty("eventHub")}/{partition.GetProperty("locator").GetProperty("partitionId")}");
        // The partition reports its stream and that stream's total partition count of 2.
        Assert.Equal("telemetry 2", $"{partition.GetProperty("stream").GetProperty("name")} {partition.GetProperty("resourceContext").GetProperty("totalPartitionCountForResource")}");
        Assert.Contains("state : Processing", await run.SaysAsync("admin", "ingress-partitioning", "partition", "get", ids[0]));
        // Replacing the last character of the first id with '9' is expected to name no partition.
        Assert.Contains("Partition not found.", await run.FailsAsync("admin", "ingress-partitioning", "partition", "get", ids[0][..^1] + "9"));
    }
}
