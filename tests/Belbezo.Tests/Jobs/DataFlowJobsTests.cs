/*
 * Runs the data-flow CLI commands end to end through one BelbezoRun per test. It checks their JSON
 * and plain output and their error messages, then the workspace entry the platform fixture stores.
 * Each test calls SignInAsync first, so every later command targets a fresh workspace and no test
 * sees another's assets. The shared Sinks table creates one egress sink per kind; the route test
 * reuses it, so its route options must name those sinks. Store reads go through Held, which runs
 * the check while holding the store's gate.
 */
using System.Text.Json;
using Belbezo.Tests.Cli;
using Belbezo.Tests.Stubs;
using Evvano.IotPlatform.IngressManagement.Protocols.Egress;
using Evvano.Platform.Stub;

namespace Belbezo.Tests.Jobs;

/// <summary>
/// The data-flow commands (stream groups, streams, egress sinks and routes) run as a user runs
/// them: the built program, a new HOME per test, the stand-ins of the fixture; each test signs in
/// once and works in a workspace of its own, then reads what the stand-in holds.
/// </summary>
public class DataFlowJobsTests(PlatformFixture platform) : IClassFixture<PlatformFixture>
{
    /// <summary>
    /// Connection strings used by storage options and sinks. The get-secret checks compare returned
    /// secrets with these exact strings, so a change here must hold there too.
    /// </summary>
    private const string Storage = "DefaultEndpointsProtocol=https;AccountName=lake;AccountKey=a2V5;EndpointSuffix=core.windows.net";
    private const string EventHub = "Endpoint=sb://hubs.servicebus.windows.net/;SharedAccessKeyName=send;SharedAccessKey=a2V5;EntityPath=telemetry";
    private const string PostgreSql = "Host=db.example.com;Port=5432;Database=iot;Username=writer;Password=s3cret";

    /// <summary>One sink of each kind, as egress-sink create-or-update makes them.</summary>
    private static readonly string[][] Sinks =
    [
        ["delta", "azure-blob", "lake", "-s", Storage, "-c", "tables"],
        ["event-hub", "hub", "-c", EventHub],
        ["open-telemetry", "tel", "--endpoint", "https://otlp.example.com:4318", "--basic-auth-username", "collector", "--basic-auth-password", "pw"],
        ["platform-stream", "fwd"],
        ["service-bus", "bus", "--endpoint", "sb://bus.servicebus.windows.net/", "--entity-name", "orders", "-e", "false"],
        ["sql", "postgre", "pg", "-c", PostgreSql],
    ];

    /// <summary>
    /// Gives the name of each element of a JSON array: a string element is taken as it is, and an
    /// object gives its property ("name" by default). For example, ["a", {"name":"b"}] yields a, b.
    /// A missing property or a non-array input throws and so fails the test.
    /// </summary>
    private static IEnumerable<string?> Names(JsonElement list, string property = "name")
        => list.EnumerateArray().Select(i => i.ValueKind == JsonValueKind.String ? i.GetString() : i.GetProperty(property).GetString());

    /// <summary>
    /// Signs in and creates a workspace of the test's own and makes it current (create makes only
    /// the user's first workspace current).
    /// </summary>
    private async Task<Guid> SignInAsync(BelbezoRun run)
    {
        // Later commands of this run rely on the sign-in made here under the run's HOME.
        await run.RunJsonAsync("login", "-u", platform.BaseUri.ToString());
        // A random name in N format, 32 hex digits after "flows-", keeps the workspaces of
        // different tests against the same fixture from colliding.
        var id = (await run.RunJsonAsync("workspace", "create", $"flows-{Guid.NewGuid():N}")).GetProperty("workspaceId").GetGuid();
        await run.SaysAsync("workspace", "use", id.ToString());
        return id;
    }

    /// <summary>Checks what the stand-in holds for the workspace, under its gate.</summary>
    private void Held(Guid workspaceId, Action<WorkspaceEntry> check)
    {
        // The check runs under the store's gate, so it reads the workspace entry as a whole rather
        // than in the middle of a change.
        lock (platform.Store.Gate)
        {
            check(platform.Store.Workspaces[workspaceId]);
        }
    }

    [Fact]
    public async Task StreamGroupsAreCreatedWithEachStorageOptionUpdatedListedReadAndDeleted()
    {
        using var run = platform.NewRun();
        var ws = await SignInAsync(run);

        // 'plant' gets a named default stream and custom storage by connection string. Its secret
        // is read back below, and its default stream must survive the later update.
        await run.RunJsonAsync("stream-group", "create-or-update", "plant", "--default-stream", "main", "--connection-string", Storage);
        // 'cu' is the short form of create-or-update. A blob service URI with no connection string
        // gives custom storage with a microsoftEntraId block, which must include identityClientId.
        var lab = await run.RunJsonAsync("stream-group", "cu", "lab", "--blob-service-uri", "https://lab.blob.core.windows.net/", "--without-default-stream");
        Assert.True(lab.GetProperty("properties").GetProperty("storage").GetProperty("custom").GetProperty("microsoftEntraId").TryGetProperty("identityClientId", out _));
        // Plain output prints properties as "name : value" lines, and these substring checks rely
        // on that.
        Assert.Contains("noStorage : true", await run.SaysAsync("stream-group", "cu", "cold", "--no-storage"));
        // get-secret returns exactly the connection string given at creation.
        Assert.Equal(Storage, (await run.RunJsonAsync("stream-group", "get-secret", "plant")).GetProperty("storageAccountConnectionString").GetString());
        // An update without --default-stream keeps the default stream.
        await run.RunJsonAsync("stream-group", "cu", "plant", "--use-workspace-storage");

        // The trailing space in each expected substring keeps a name from matching only as a
        // prefix of a longer word.
        var plain = await run.SaysAsync("stream-group", "list");
        Assert.All(["default", "plant", "lab", "cold"], name => Assert.Contains($"{name} ", plain));
        // The expected order starts with 'default', which the new workspace already has, and then
        // follows creation order. 'cold' is still listed because it is deleted only below.
        Assert.Equal(["default", "plant", "lab", "cold"], Names(await run.RunJsonAsync("stream-group", "list")));
        var plant = (await run.RunJsonAsync("stream-group", "get", "plant")).GetProperty("properties");
        Assert.Equal("main", plant.GetProperty("defaultStream").GetProperty("streamName").GetString());
        // The --use-workspace-storage update switched the storage while the default stream stayed
        // 'main'.
        Assert.True(plant.GetProperty("storage").GetProperty("isWorkspaceStorage").GetBoolean());
        Assert.Contains("Stream group 'cold' deleted successfully.", await run.SaysAsync("stream-group", "delete", "cold"));

        // Both commands fail in validation, so 'x' never reaches the store, as the Held check
        // confirms.
        Assert.Contains("Only one of --default-stream and --without-default-stream can be specified.", await run.FailsAsync("stream-group", "cu", "x", "--default-stream", "a", "--without-default-stream"));
        Assert.Contains("Only one storage option should be provided.", await run.FailsAsync("stream-group", "cu", "x", "--no-storage", "--use-workspace-storage"));
        Held(ws, w =>
        {
            // The keys follow creation order and leave out the deleted 'cold' and the refused 'x'.
            Assert.Equal(["default", "plant", "lab"], w.StreamGroups.Keys);
            Assert.True(w.StreamGroups["plant"].Group.Properties.Storage.IsWorkspaceStorage);
            Assert.Equal("main", w.StreamGroups["plant"].Group.Properties.DefaultStream.StreamName);
            // 'lab' was created with --without-default-stream, so its default stream is stored as
            // disabled.
            Assert.False(w.StreamGroups["lab"].Group.Properties.DefaultStream.IsEnabled);
        });
    }

    [Fact]
    public async Task StreamsAreCreatedWithGatewayBatchingValidationAndStorageOptionsUpdatedListedReadAndDeleted()
    {
        using var run = platform.NewRun();
        var ws = await SignInAsync(run);
        // Streams need an existing group, so 'line' is created first with no options.
        await run.RunJsonAsync("stream-group", "cu", "line");
        // The schema file lives in the run's own HOME, so no other test shares it.
        var schema = Path.Combine(run.Home, "schema.json");
        File.WriteAllText(schema, """{"type":"object"}""");

        // s1 turns on every gateway option, batch and message id patterns, Discard validation with
        // a schema file, custom storage and three partitions. The later update changes only some
        // of these, and the final Held check shows which ones were kept.
        var s1 = await run.RunJsonAsync("stream", "create-or-update", "line", "s1", "--gateway-enabled", "--gateway-iot-hub-access-path", "File", "--gateway-priority", "5",
            "--gateway-message-compression", "BrotliFastest", "--gateway-durable", "--gateway-buffer-max-size-mib", "64", "--gateway-message-ttl", "1h",
            "--gateway-message-packaging-max-interval", "5m", "--gateway-message-packaging-max-size-mib", "4",
            "-b", "{dateTime:yyyy-MM-dd}", "-m", "id_{uuid}", "--with-validation", "Discard", "--validation-json-schema-path", schema,
            "--connection-string", Storage, "--partition-count", "3");
        // Durations stay as typed: '1h' comes back as the string '1h'.
        Assert.Equal("1h", s1.GetProperty("properties").GetProperty("dataGateway").GetProperty("messageTtl").GetProperty("duration").GetString());
        // The read of s2 below finds isSiteIdEnabled true and a '10s' batch completion timeout,
        // both set by these options.
        Assert.Contains("maxStaleness : 5m", await run.SaysAsync("stream", "cu", "line", "s2", "-e", "-c", "WithNewLines", "--concatenation-max-staleness", "5m", "-t", "10s", "--blob-service-uri", "https://a.blob.core.windows.net/"));
        Assert.Equal(Storage, (await run.RunJsonAsync("stream", "get-secret", "line", "s1")).GetProperty("customStorageAccountConnectionString").GetString());
        // The "without" flags turn off what was on; what is left out keeps its value.
        await run.RunJsonAsync("stream", "cu", "line", "s1", "--without-b", "--gateway-enabled", "false", "--without-gateway-buffer-max-size",
            "--gateway-dedicated-buffer-max-size-mib", "16", "--without-validation", "--storage-skipping");

        // Plain stream list prints the names separated by spaces; Trim removes the whitespace
        // around them.
        Assert.Equal("s1 s2", (await run.SaysAsync("stream", "list", "line")).Trim());
        Assert.Equal(["s1", "s2"], Names(await run.RunJsonAsync("stream", "list", "line")));
        // An explicit false picks no storage, so the stream keeps its own.
        await run.RunJsonAsync("stream", "cu", "line", "s2", "--storage-skipping", "false");
        var read = (await run.RunJsonAsync("stream", "get", "line", "s2")).GetProperty("properties");
        Assert.False(read.GetProperty("storage").GetProperty("skipStorage").GetBoolean());
        Assert.Equal("10s", read.GetProperty("batchCompletionTimeout").GetProperty("timeout").GetString());
        Assert.True(read.GetProperty("isSiteIdEnabled").GetBoolean());
        Assert.Contains("Stream 's2' in Stream Group 'line' deleted successfully.", await run.SaysAsync("stream", "delete", "line", "s2"));

        // The error names the long options, so --without-b is accepted as a short form of
        // --without-batch-id-autofill-pattern.
        Assert.Contains("Only one of --with-batch-id-autofill-pattern and --without-batch-id-autofill-pattern can be specified.", await run.FailsAsync("stream", "cu", "line", "x", "-b", "a", "--without-b"));
        // Validation rules: enabling validation needs a schema, and a schema alone, given inline
        // via --validation-json-schema, needs validation enabled.
        Assert.Contains("Validation JSON schema must be provided when validation is enabled.", await run.FailsAsync("stream", "cu", "line", "x", "--with-validation", "Discard"));
        Assert.Contains("Validation can be configured only when it is enabled.", await run.FailsAsync("stream", "cu", "line", "x", "--validation-json-schema", """{"type":"string"}"""));
        // Duration parsing refuses a repeated unit. In '1h2h' the second 'h' is at zero-based
        // position 3: '1' is 0, 'h' is 1, '2' is 2, 'h' is 3.
        Assert.Contains("Unexpected unit 'h' at position 3.", await run.FailsAsync("stream", "cu", "line", "x", "-t", "1h2h"));
        // The two buffer limits exclude each other. That is why the update of s1 turned off the
        // size limit with --without-gateway-buffer-max-size while setting the dedicated buffer.
        Assert.Contains("Gateway buffer size limit and dedicated device stream buffer cannot both be enabled.", await run.FailsAsync("stream", "cu", "line", "x", "--gateway-buffer-max-size-mib", "1", "--gateway-dedicated-buffer-max-size-mib", "1"));
        Held(ws, w =>
        {
            var streams = w.StreamGroups["line"].Streams;
            // Only s1 remains: s2 was deleted and every command for 'x' was refused.
            Assert.Equal(["s1"], streams.Keys);
            var p = streams["s1"].Stream.Properties;
            // After the update the gateway is disabled, but access path File, priority 5 and
            // durability are kept from creation. The buffer size limit is off, the dedicated
            // buffer is 16 MiB, and message packaging is still on at 4 MiB.
            Assert.Equal((false, "File", 5, true, false, 16, true, 4), (p.DataGateway.IsEnabled, p.DataGateway.IotHubAccessPath.ToString(), p.DataGateway.Priority, p.DataGateway.IsDurable,
                p.DataGateway.BufferMaximalSize.IsEnabled, p.DataGateway.DedicatedDeviceStreamBuffer.MaxSizeInMebiBytes, p.DataGateway.MessagePackaging.IsEnabled, p.DataGateway.MessagePackaging.MaxBatchSizeInMebiBytes));
            // The batch id pattern is disabled, while the message id pattern 'id_{uuid}', left out
            // of the update, is kept. Validation is off and storage skipping is on.
            Assert.Equal((false, "id_{uuid}", false, true), (p.BatchIdAutoFillPattern.IsEnabled, p.MessageIdAutoFillPattern.Pattern, p.Validation.IsEnabled, p.Storage.SkipStorage));
            // Partitioning sits on the stream, not on its properties, and keeps the count of 3 set
            // at creation.
            Assert.Equal(3, streams["s1"].Stream.Partitioning.PartitionCount);
        });
    }

    [Fact]
    public async Task EgressSinksOfEachKindAreCreatedListedByKindReadWithSecretsAndRoutesAndDeleted()
    {
        using var run = platform.NewRun();
        var ws = await SignInAsync(run);
        // Sinks are created in table order, which the list checks below expect.
        foreach (var sink in Sinks)
        {
            // Each kind prints the sink without its ingress version.
            Assert.False((await run.RunJsonAsync(["egress-sink", "create-or-update", .. sink])).TryGetProperty("ingressVersion", out _), sink[0]);
        }

        var plain = await run.SaysAsync("egress-sink", "list");
        // Each plain row is the sink name followed by its kind. The open-telemetry subcommand
        // shows as Otel, event-hub as AzureEventHub, sql as Sql, and so on.
        Assert.All(["lake Delta", "hub AzureEventHub", "tel Otel", "fwd PlatformStream", "bus AzureServiceBus", "pg Sql"], row => Assert.Contains(row, plain));
        Assert.Equal(["lake", "hub", "tel", "fwd", "bus", "pg"], Names(await run.RunJsonAsync("egress-sink", "list")));
        // --kind and its short form -k narrow the list to a single kind.
        Assert.Equal(["fwd"], Names(await run.RunJsonAsync("egress-sink", "list", "--kind", "PlatformStream")));
        Assert.Equal(["hub"], Names(await run.RunJsonAsync("egress-sink", "list", "-k", "AzureEventHub")));
        // In the sink's config, the PostgreSQL connection string is split into host, database and
        // username.
        var pg = (await run.RunJsonAsync("egress-sink", "get", "-n", "pg")).GetProperty("properties").GetProperty("config").GetProperty("sql").GetProperty("postgreSql");
        Assert.Equal("db.example.com iot writer", $"{pg.GetProperty("host")} {pg.GetProperty("database")} {pg.GetProperty("username")}");
        // The service-bus sink was created with -e false, so it reads back disabled.
        Assert.Contains("isEnabled : false", await run.SaysAsync("egress-sink", "get", "-n", "bus"));
        Assert.Equal(PostgreSql, (await run.RunJsonAsync("egress-sink", "get-secret", "-n", "pg")).GetProperty("sql").GetProperty("postgreSql").GetProperty("connectionString").GetString());
        // The OpenTelemetry sink's secrets include the basic-auth password given at creation.
        Assert.Contains("password : pw", await run.SaysAsync("egress-sink", "get-secret", "-n", "tel"));

        // A sql route from the default stream of the default group to sink pg gives pg a route to
        // list; -c passes an empty inline config.
        await run.RunJsonAsync("stream", "egress-route", "create-or-update", "sql", "default", "default", "to-db", "-k", "pg", "-c", "{}");
        // The row shows stream group, stream, route name and input. The input is Messages because
        // this route chose none.
        Assert.Contains("default default to-db Messages", await run.SaysAsync("egress-sink", "list-routes", "-n", "pg"));
        // A sink with no routes gives an empty JSON array, not an error.
        Assert.Empty((await run.RunJsonAsync("egress-sink", "list-routes", "-n", "hub")).EnumerateArray());
        Assert.Contains("Egress Sink 'hub' deleted successfully.", await run.SaysAsync("egress-sink", "delete", "-n", "hub"));

        Held(ws, w =>
        {
            // The values keep insertion order, and 'hub' is missing after its delete.
            Assert.Equal([EgressSinkKind.Delta, EgressSinkKind.Otel, EgressSinkKind.PlatformStream, EgressSinkKind.AzureServiceBus, EgressSinkKind.Sql], w.EgressSinks.Values.Select(e => e.Kind));
            Assert.False(w.EgressSinks["bus"].Sink.Properties.IsEnabled);
            // The Delta sink's -c option named the blob container.
            Assert.Equal("tables", w.EgressSinks["lake"].Sink.Properties.Config.Delta!.AzureBlobStorage.ContainerName);
            Assert.Equal("pw", w.EgressSinks["tel"].Secrets.Otel!.BasicAuth!.Password);
        });
    }

    [Fact]
    public async Task EgressRoutesOfEachKindAreCreatedListedReadAndDeletedAndARouteToASinkOfAnotherKindIsRefused()
    {
        using var run = platform.NewRun();
        var ws = await SignInAsync(run);
        foreach (var sink in Sinks)
        {
            // These are the same sinks as in the previous test, so each route kind below has a
            // sink of its own kind to target.
            await run.RunJsonAsync(["egress-sink", "cu", .. sink]);
        }
        // 'target' is the stream the platform-stream route forwards to.
        await run.RunJsonAsync("stream", "cu", "default", "target");
        var mapping = Path.Combine(run.Home, "mapping.json");
        File.WriteAllText(mapping, """{"table":"readings"}""");
        // Every route is on stream 'default' of group 'default', which already exist in the new
        // workspace.
        string[] on = ["default", "default"];

        // Delta route with the Otel schema and logs enabled. The Held check finds metrics still
        // off.
        await run.RunJsonAsync(["stream", "egress-route", "create-or-update", "delta", .. on, "r-delta", "-k", "lake", "-p", "tables/a", "--schema", "Otel", "--schema-otel-logs", "true"]);
        // 'route' is accepted as a short form of 'egress-route'. The store check finds -x stored
        // as DisablePayloadEmbedding true and a partition count of 2.
        var eh = await run.RunJsonAsync(["stream", "route", "cu", "event-hub", .. on, "r-eh", "-k", "hub", "-p", "{deviceId}", "-x", "--partition-count", "2"]);
        Assert.Equal("{deviceId}", eh.GetProperty("properties").GetProperty("config").GetProperty("azureEventHub").GetProperty("partitionKeyPattern").GetProperty("pattern").GetString());
        // Labels are given per signal as name:true. No metrics labels are given, so the metrics
        // DeviceId label stays false.
        await run.RunJsonAsync(["stream", "route", "cu", "open-telemetry", .. on, "r-otel", "-k", "tel", "--log-labels", "deviceId:true", "--traces-labels", "streamName:true"]);
        await run.RunJsonAsync(["stream", "route", "cu", "platform-stream", .. on, "r-ps", "-k", "fwd", "--tsg", "default", "--ts", "target"]);
        // -t picks the route's input, and the plain output shows BatchCompletions in place of the
        // default.
        Assert.Contains("input : BatchCompletions", await run.SaysAsync(["stream", "route", "cu", "service-bus", .. on, "r-sb", "-k", "bus", "-t", "BatchCompletions"]));
        // --cp reads the egress mapping from the file and -f sets the filter condition; both are
        // read back below.
        await run.RunJsonAsync(["stream", "route", "cu", "sql", .. on, "r-sql", "-k", "pg", "--cp", mapping, "-f", "metadata.deviceId = 'a'"]);

        // Plain list prints the route names in creation order, separated by spaces.
        Assert.Equal("r-delta r-eh r-otel r-ps r-sb r-sql", (await run.SaysAsync(["stream", "egress-route", "list", .. on])).Trim());
        // -d lists full route objects, and their egressSinkName values give the sinks in the same
        // order.
        Assert.Equal(["lake", "hub", "tel", "fwd", "bus", "pg"], (await run.RunJsonAsync(["stream", "route", "list", .. on, "-d"])).EnumerateArray().Select(r => r.GetProperty("properties").GetProperty("egressSinkName").GetString()));
        var sql = (await run.RunJsonAsync("stream", "route", "get", "-g", "default", "-s", "default", "-n", "r-sql")).GetProperty("properties");
        Assert.Equal("readings", sql.GetProperty("config").GetProperty("sql").GetProperty("egressMapping").GetProperty("table").GetString());
        Assert.Equal("metadata.deviceId = 'a'", sql.GetProperty("filter").GetProperty("condition").GetString());
        Assert.Contains("Egress Route 'r-sb' for Stream 'default' in Stream Group 'default' deleted successfully.", await run.SaysAsync("stream", "route", "delete", "-g", "default", "-s", "default", "-n", "r-sb"));

        // A route's kind must match its sink's kind, so an event-hub route to the service-bus sink
        // is refused with both kinds named.
        Assert.Contains("Egress sink 'bus' is of kind AzureServiceBus, the route config is for AzureEventHub.", await run.FailsAsync([.. "stream route cu event-hub".Split(' '), .. on, "rx", "-k", "bus"]));
        // With no -k, the update of r-delta as a service-bus route is checked against 'lake', the
        // sink r-delta already uses.
        Assert.Contains("Egress sink 'lake' is of kind Delta, the route config is for AzureServiceBus.", await run.FailsAsync([.. "stream route cu service-bus".Split(' '), .. on, "r-delta"]));
        // The error names the long options, so --without-f is accepted as a short form of
        // --without-filter.
        Assert.Contains("Only one of --with-filter and --without-filter can be specified.", await run.FailsAsync([.. "stream route cu event-hub".Split(' '), .. on, "r-eh", "-f", "a", "--without-f"]));
        // 'otel' is accepted as the open-telemetry subcommand. Label names are checked against a
        // fixed list, which the error prints.
        Assert.Contains("Label 'devId' is not known. Known labels are: deviceId, siteId, streamGroupName, streamName.", await run.FailsAsync([.. "stream route cu otel".Split(' '), .. on, "r-otel", "-k", "tel", "--log-labels", "devId:true"]));
        Held(ws, w =>
        {
            var routes = w.StreamGroups["default"].Streams["default"].Routes;
            // r-sb is gone after its delete, and none of the refused commands added a route.
            Assert.Equal(["r-delta", "r-eh", "r-otel", "r-ps", "r-sql"], routes.Keys);
            Assert.Equal((true, false), (routes["r-delta"].Properties.Config.Delta!.Schema.Otel!.Logs.IsEnabled, routes["r-delta"].Properties.Config.Delta!.Schema.Otel!.Metrics.IsEnabled));
            Assert.Equal((true, 2), (routes["r-eh"].Properties.Config.AzureEventHub!.DisablePayloadEmbedding, routes["r-eh"].Partitioning!.PartitionCount));
            Assert.Equal((true, true, false), (routes["r-otel"].Properties.Config.Otel!.ApplyResourceLabels.Logs.DeviceId, routes["r-otel"].Properties.Config.Otel!.ApplyResourceLabels.Traces.StreamName, routes["r-otel"].Properties.Config.Otel!.ApplyResourceLabels.Metrics.DeviceId));
            Assert.Equal("target", routes["r-ps"].Properties.Config.PlatformStream!.TargetStream);
        });
    }
}
