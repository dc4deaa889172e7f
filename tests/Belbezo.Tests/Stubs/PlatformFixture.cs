using System.Text.Json;
using Belbezo.Tests.Cli;
using Belbezo.Stubs.SignIn;
using Evvano.Platform.Stub;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace Belbezo.Tests.Stubs;

/// <summary>
/// Starts the platform stand-in in the test process on a free loopback port, with the sign-in and
/// Graph stand-ins and their proxy, for tests that reach the platform through the SDK clients or
/// the program.
/// </summary>
public sealed class PlatformFixture : IAsyncLifetime
{
    private WebApplication? _app;

    /// <summary>
    /// The instance URI (what `belbezo login -u` takes).
    /// </summary>
    public Uri BaseUri { get; private set; } = null!;

    public SignInStandIn SignIn { get; private set; } = null!;

    /// <summary>What the platform stand-in holds; read under its Gate.</summary>
    public Store Store => _app!.Services.GetRequiredService<Store>();

    public async Task InitializeAsync()
    {
        _app = PlatformStub.Build(["--urls", "http://127.0.0.1:0"]);
        await _app.StartAsync();
        BaseUri = new Uri(_app.Urls.Single());
        SignIn = _app.Services.GetRequiredService<SignInStandIn>();
    }

    public async Task DisposeAsync()
    {
        if (_app is not null)
        {
            await _app.DisposeAsync();
        }
    }

    /// <summary>
    /// A bearer token naming the subject in its "oid" claim, signed with the key of the stand-in's
    /// settings as the sign-in stand-in signs it.
    /// </summary>
    public static string Token(Guid subjectId, string name = "Test User")
        => Jwt.Create(
            JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.json")), new() { CommentHandling = JsonCommentHandling.Skip })
                .RootElement.GetProperty("SignIn").GetProperty("SigningKey").GetString()!,
            new { oid = subjectId, name, preferred_username = $"{subjectId:N}@example.com", exp = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds() });

    /// <summary>A run of the built program that reaches both stand-ins as a person's shell would.</summary>
    public BelbezoRun NewRun()
    {
        var run = new BelbezoRun();
        run.Environment["HTTPS_PROXY"] = SignIn.ProxyUri;
        run.Environment["SSL_CERT_FILE"] = SignIn.CaBundlePath;
        run.Environment["NO_PROXY"] = "127.0.0.1,localhost";
        run.Environment["PATH"] = $"{SignInStandIn.BrowserDirectory}:{Environment.GetEnvironmentVariable("PATH")}";
        run.Environment["EVVANO_SDK_ALLOW_NO_TLS"] = "1";
        return run;
    }
}
