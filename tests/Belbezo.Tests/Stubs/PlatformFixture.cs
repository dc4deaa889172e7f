using System.Text.Json;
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
}
